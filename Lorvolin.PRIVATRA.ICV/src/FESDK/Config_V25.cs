/*
 * Reads and writes the settings of a VPU unit through the Request_V25 and Notify_V25 command sets,
 * on top of Config_V20. VPU settings move as per-section XML strings (vpuTagTable) that
 * VPUSettingConvert turns into one VPUSettingData; most Get* methods go through GetVpuInfo(true,
 * false), whose result is cached in lastVpuSettingDataDict until SetVpuInfo clears it, and most
 * Set* methods wrap one object in an array and pass it to SetVpuInfo. List files (field, officer,
 * admin, classify, CFN rule, permission) are built in temp folders, optionally AES-encrypted,
 * renamed with an MD5 of their content, and uploaded between a CAOpenListFile and CACloseListFile
 * pair; downloads repeat the same sequence and check the hash. The class also applies zipped .crgz
 * configuration packages, uploads camera firmware under a 35-minute watchdog timer, and fetches a
 * newer front-end installer checked by CRC32.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Timers;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
using Lorvolin.PRIVATRA.ICV.Utility;
using UpdateVersion_Parser = Lorvolin.PRIVATRA.ICV.SDK.UpdateVersion_Parser;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// Every command call in this class casts vpuControl.RequestCommand to Request_V25 or
    /// NotifyCommand to Notify_V25, so it works only when the VPU control was built with those
    /// command objects; any other type makes each call throw InvalidCastException.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    class Config_V25 : Config_V20
    {
        /// <summary>
        /// Snapshot used only by the *ForStreaming getters and GetVpuInfoForStreaming. It is
        /// private and assigned only inside GetVpuInfoForStreaming, so once set it is returned for
        /// the rest of this object's life without another read from the VPU.
        /// </summary>
        private VPUSettingData vpuSettingData_v25;
        /// <summary>
        /// Camera firmware details filled by GetSystemInfo on units that pass IsVpuSportCAMupdate;
        /// GetCameraFirmInfo has an out parameter of the same name that hides this field inside
        /// that method.
        /// </summary>
        private CameraFirmDetailInfo[] camInfo;
        /// <summary>
        /// Set by CheckMsiInVPU as soon as an installer has been downloaded; while it is true,
        /// later CheckMsiInVPU calls return Success at once without listing or locking anything on
        /// the VPU.
        /// </summary>
        private bool MsiFileGet;
        /// <summary>
        /// Extra attempts for Fileget. It is private and not assigned in this class, so it stays 0
        /// and the loop condition i &lt;= 0 gives exactly one download attempt.
        /// </summary>
        private int FilegetRetryCount;
        /// <summary>
        /// Timer created by SetSSDInfo to put the receive timeout back to 30000 ms once 120000 ms
        /// have passed.
        /// </summary>
        private System.Timers.Timer restoreReceiveTimeout;
        /// <summary>
        /// Extra attempts for downloadListFile, set by SetDownloadListFileRetryMax. The loop runs
        /// while retryCount &lt;= downloadRetryMax, so the total is this value plus one: the
        /// default 0 gives one attempt, 3 gives up to four.
        /// </summary>
        private int downloadRetryMax;
        /// <summary>
        /// Watchdog for a camera firmware update, created by NewTimer; StartTimer and StopTimer
        /// dereference it, so NewTimer has to run before either is called.
        /// </summary>
        private System.Timers.Timer myTimer;
        /// <summary>
        /// Converter between VPUSettingData pieces and VPU XML. Its VpuSettingData property,
        /// holding the WLAN data of its last parse, is also read by isWLANsettingSame.
        /// </summary>
        private VPUSettingConvert convertCommand = new VPUSettingConvert();
        /// <summary>
        /// The 17 VPU sections read in this order by _getVpuInfo, SetVpuInfo and
        /// GetVpuInfoForStreaming. SetVpuInfo keeps its rollback snapshot in an array indexed like
        /// this table, so inserting or reordering entries changes which snapshot belongs to which
        /// section.
        /// </summary>
        private string[] vpuTagTable = new string[]
        {
            "<VPU><LoginInfo>",
            "<VPU><StreamSettings>",
            "<VPU><RecordingSettings>",
            "<VPU><TriggerSettings>",
            "<VPU><SpeedTriggerSettings>",
            "<VPU><TimeSettings>",
            "<VPU><SystemSettings>",
            "<VPU><DeviceSettings>",
            "<VPU><DeviceInformation>",
            "<VPU><NetworkSettings>",
            "<VPU><WirelessSettings>",
            "<VPU><ServerSettings>",
            "<VPU><ProtocolSettings>",
            "<VPU><CameraSettings>",
            "<VPU><BodyWornCameraSettings>",
            "<VPU><TriggerFilterSettings>",
            "<VPU><UEMS2Settings>"
        };
        /// <summary>
        /// Extensions that DeleteAppFirmInVpu removes from the app-firm folder; a file also matches
        /// when its extension is one of these followed by an underscore, such as ".bin_".
        /// </summary>
        private string[] DeleteExtensions = new string[] { ".img", ".bin", ".ner", ".cer", ".msi", ".xml" };
        /// <summary>
        /// Result cache for GetVpuInfo keyed by which of its two flags was set. Only the (true,
        /// false) and (false, true) combinations are stored; the dictionary is cleared by
        /// SetVpuInfo and by GetVpuInfo with forceGet.
        /// </summary>
        private Dictionary<VpuSettingDataType, VPUSettingData> lastVpuSettingDataDict = new Dictionary<VpuSettingDataType, VPUSettingData>();

        /// <summary>
        /// Passes the VPU control, the ActiveX API and its key to Config_V20; no state of this
        /// class is set up beyond its field initializers.
        /// </summary>
        public Config_V25(IVpuControl vpu, IICVActiveXAPI activeX, string actXKey)
            : base(vpu, activeX, actXKey)
        {
        }

        /// <summary>
        /// 認証キーリスト登録
        /// </summary>
        /// <param name="fieldNo">項目番号</param>
        /// <param name="list">リスト</param>
        /// <returns>結果</returns>
        public override ResultCode RegisterField(int fieldNo, FieldList list)
        {
            // The null check runs before the mode check, so a null list yields InvalidArgument
            // even when the unit is not in admin mode.
            if (list == null)
            {
                return ResultCode.InvalidArgument;
            }

            // Uploading a field list changes the unit, so it is refused unless the VPU control
            // reports ADMIN_MODE.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Each of the five field lists is written with the same limits: a 50-character column
            // and at most 1000 entries; CreateFieldFile in the base class applies them.
            int[] columns = new int[5] { 50, 50, 50, 50, 50 };
            int[] maxcnt = new int[5] { 1000, 1000, 1000, 1000, 1000 };

            // fieldNo is a zero-based index from 0 to 4; getFileType maps it to WAGENCY, WUNIT,
            // WSHIFT, WAREA or WVEHICLEID, so for example fieldNo 2 is uploaded as WSHIFT.
            if (0 > fieldNo || 5 <= fieldNo)
            {
                ICVApplication.AppLogger.Error(fieldNo.ToString());
                return ResultCode.InvalidArgument;
            }

            string tempFolderPath = GetTempFolder();
            // The local file name comes from GetFieldFilename(fieldNo); SetListFile later uploads
            // a copy renamed to the file type plus the MD5 of its content.
            string fieldPath = Path.Combine(tempFolderPath, GetFieldFilename(fieldNo));

            try
            {
                // Writes the list into the temp file; any failure here returns before anything is
                // sent to the VPU.
                ResultCode ret = CreateFieldFile(fieldNo, list, fieldPath, columns, maxcnt);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                FileType type = getFileType(fieldNo);
                // keyFlag true makes SetListFile append the content hash to the uploaded name,
                // which GetListFile checks when the list is read back.
                ret = SetListFile(fieldPath, AppliName.FE, type, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }
                return ret;
            }
            finally
            {
                // Runs on every exit, including failures and exceptions, so no temp file or folder
                // from this call is left behind.
                DirFileUtil.DeleteFile(fieldPath);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        /// <summary>
        /// 機能コードリストを登録
        /// </summary>
        /// <param name="tagList">リストデータ</param>
        /// <param name="defTag">selectedTag</param>
        /// <returns>登録結果</returns>
        public override ResultCode RegisterClassify(ClassifyTagList tagList, DefaultClassifyTag defTag)
        {
            // Like the other upload methods, registering the classify list requires admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // ファイル作成用TEMPフォルダ作成
            string tempFolderPath = GetTempFolder();
            // classify.txt is only the local working name; SetListFile with keyFlag true uploads a
            // copy named CLASSIFY_<md5>.txt instead.
            string targetPath = Path.Combine(tempFolderPath, "classify.txt");

            try
            {
                ResultCode ret;
                // Writes "Classify=" and "DefaultSelection=" lines into targetPath; an invalid or
                // unwritable list stops the call before any upload.
                ret = RegisterClassifyLtoF(tagList, defTag, targetPath);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                // 分類リボン登録用ファイルをアップロード
                ret = SetListFile(targetPath, AppliName.FE, FileType.CLASSIFY, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }
                return ret;
            }
            finally
            {
                // Cleanup runs whether registration succeeded, failed or threw.
                DirFileUtil.DeleteFile(targetPath);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        ///<summary>
        ///分類入力一覧と選択拠点を取得する
        ///</summary>
        ///<param name="tagList">分類入力一覧</param>
        ///<param name="defTag">選択拠点</param>
        ///<returns>結果</returns>
        public override ResultCode GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag)
        {
            // Both out values start as empty objects, so callers receive non-null instances even
            // when the download fails or no list exists.
            tagList = new ClassifyTagList();
            defTag = new DefaultClassifyTag();

            string localPath;
            // keyFlag true: the downloaded file's name must carry the MD5 of its content or
            // GetListFile rejects it.
            ResultCode ret = GetListFile(AppliName.FE, FileType.CLASSIFY, true, out localPath);

            // FileError means the VPU has no classify list at all; that is reported as success
            // with the empty list and default tag created above.
            if (ResultCode.FileError == ret)
            {
                return ResultCode.Success;
            }
            else if (ResultCode.Success != ret || string.IsNullOrEmpty(localPath))
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // A success result whose file is missing locally is reported as FailedGetConfig rather
            // than parsed.
            if (!File.Exists(localPath))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }

            try
            {
                string selectedTag;
                // The base-class overload parses the file into the tag list and default tag; the
                // selected tag it also returns is not used here.
                ret = GetClassifyTagList(localPath, out tagList, out defTag, out selectedTag);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }

                return ret;
            }
            finally
            {
                // Removes the whole temp folder the download created for this file, whatever the
                // parse result.
                DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));
            }
        }

        #region VpuSetting Methods

        /// <summary>
        /// VPU情報設定
        /// </summary>
        /// <param name="eachInfo">設定項目</param>
        /// <param name="configData">設定</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetVpuInfo(object[] eachInfo, ConfigApplication configData)
        {
            // The cache is cleared before anything is sent, so even a failed write makes the next
            // GetVpuInfo read fresh values from the VPU; the GUI is told the settings changed at
            // the same point.
            lastVpuSettingDataDict.Clear();
            vpuControl.GUINotify(NotifyCode.VpuControl_CfgV25_VPUSettingDataChanged);

            this.vpuControl.SetupDataOperationCmpV30Control();
            // Holds one XML snapshot per entry of vpuTagTable for rollback; entries for skipped
            // sections, or all entries when no snapshot is taken, stay null.
            string[] tmp = new string[vpuTagTable.Length];

            string strXML = null;
            ResultCode ret = ResultCode.Success;

            // eachInfo null means only application settings are written, as
            // SetConfigApplicationInfo does; then no VPU section is read or changed.
            if (eachInfo != null)
            {
                // The snapshot is taken only when configData is also given, because only then can
                // a later failure (the application settings write) leave the VPU sections changed
                // on their own.
                if (configData != null)
                {
                    // 登録前に全設定を取得して進軌等に失敗した時のロールバック用に使用する
                    for (int i = 0; i < vpuTagTable.Length; i++)
                    {
                        // UEMS2Settings is read only from VPU4000 units; on others its slot in tmp
                        // stays null.
                        if (this.vpuControl.IsVpu4000() == false && vpuTagTable[i].Equals("<VPU><UEMS2Settings>"))
                        {
                            continue;
                        }

                        // Any failed snapshot read returns before the unit is changed, so a
                        // failure here leaves the VPU untouched.
                        ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(vpuTagTable[i], out tmp[i]);
                        if (ResultCode.Success != ret)
                        {
                            ICVApplication.AppLogger.Error(ret.ToString());
                            return ret;
                        }
                    }
                }

                // GetXML turns all objects in eachInfo into one XML document; an empty result is
                // treated as a FatalError and nothing is sent.
                strXML = convertCommand.GetXML(eachInfo);

                if (string.IsNullOrEmpty(strXML))
                {
                    return ResultCode.FatalError;
                }

                // All requested sections go to the VPU in this single CASetXML call.
                ret = ((Request_V25)vpuControl.RequestCommand).CASetXML(strXML);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }
            }

            if (configData != null)
            {
                // Application settings are written after the VPU sections, so a failure here is
                // the case the rollback below undoes.
                ret = setApplicationSettings(configData);
                if (ResultCode.Success != ret)
                {
                    // ロールバックする
                    if (eachInfo != null)
                    {
                        // Rollback re-sends each captured section as it was before this call; the
                        // results of these writes are not checked, and the application-settings
                        // error is what the caller receives.
                        for (int i = 0; i < vpuTagTable.Length; i++)
                        {
                            if (tmp[i] != null)
                            {
                                // Repeats the VPU4000 rule for UEMS2 on the restore side, matching
                                // the read loop above.
                                if (this.vpuControl.IsVpu4000() == false && tmp[i].Contains("<UEMS2Settings>"))
                                {
                                    continue;
                                }

                                ((Request_V25)vpuControl.RequestCommand).CASetXML(tmp[i]);
                            }
                        }
                    }

                    return ret;
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Forces values that depend on the unit's version before ConfigApplication is stored or
        /// handed out. UseHDDBuffering is turned off on every unit; units for which IsVpuVer30_20
        /// is false also get every video, audio and audio-in streaming switch set to "Disabled" and
        /// every streaming IP address emptied.
        /// </summary>
        public void setConfigAppDefaultByVersion(ref ConfigApplication configApplication)
        {
            configApplication.UseHDDBuffering = false;

            if (!vpuControl.IsVpuVer30_20())
            {
                configApplication.VideoStreaming.Front = configApplication.VideoStreaming.Other1 =
                    configApplication.VideoStreaming.Other2 = configApplication.VideoStreaming.Other3 =
                    configApplication.VideoStreaming.Other4 = "Disabled";

                configApplication.AudioStreaming.Other1 = configApplication.AudioStreaming.Other2 =
                    configApplication.AudioStreaming.Other3 = configApplication.AudioStreaming.Other4 = "Disabled";

                configApplication.AudioInStreaming.Audio1 = configApplication.AudioInStreaming.Audio2 = configApplication.AudioInStreaming.InCarMic = "Disabled";

                // Clears every slot of StreamingIPAdderss without changing its length.
                for (int i = 0; i < configApplication.StreamingIPAdderss.Length; i++)
                {
                    configApplication.StreamingIPAdderss[i] = "";
                }
            }
        }

        /// <summary>
        /// アプリ独自情報のVPU設定を行う
        /// </summary>
        /// <param name="configApplication">ConfigApplicationオブジェクト</param>
        /// <returns>結果</returns>
        private ResultCode setApplicationSettings(ConfigApplication configApplication)
        {
            // Version defaults are applied before serializing, so units older than 30_20 never
            // receive enabled streaming entries from this method.
            setConfigAppDefaultByVersion(ref configApplication);
            // XML文字列作成
            string xml = configApplication.ToNoHeaderXml();

            // An empty serialization is rejected as FatalError before anything is sent.
            if (string.IsNullOrEmpty(xml))
            {
                ICVApplication.AppLogger.Error("Invalid Data.");
                return ResultCode.FatalError;
            }

            // Application settings are stored through the extra-XML channel, apart from the VPU's
            // own sections.
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CASetExtraXML(xml);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
            }

            return ret;
        }

        /// <summary>
        /// アプリケーション設定以外のVPU設定取得
        /// </summary>
        /// <returns>VPU設定</returns>
        public override ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag)
        {
            // Delegates with forceGet false, so a cached result can be returned.
            return this.GetVpuInfo(out vpuData, vpuGetFlag, feGetFlag, false);
        }

        /// <summary>
        /// Lastキャッシュを取得する可能性のある、GetVpuInfo
        /// </summary>
        /// <param name="vpuData"></param>
        /// <param name="vpuGetFlag"></param>
        /// <param name="feGetFlag"></param>
        /// <param name="forceGet"></param>
        /// <returns></returns>
        public override ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag, bool forceGet)
        {
            // forceGet drops both cached entries, so the read below goes to the VPU and refreshes
            // the cache.
            if (forceGet)
            {
                //キャッシュ削除
                this.lastVpuSettingDataDict.Clear();
            }

            // Only the combinations with exactly one flag set are cached. A cache hit returns the
            // stored object itself, so a caller that changes the returned data also changes what
            // later callers receive.
            if (vpuGetFlag && (!feGetFlag))
            {
                if (this.lastVpuSettingDataDict.ContainsKey(VpuSettingDataType.True_False))
                {
                    vpuData = this.lastVpuSettingDataDict[VpuSettingDataType.True_False];
                    return ResultCode.Success;
                }

                ResultCode result = _getVpuInfo(out vpuData, vpuGetFlag, feGetFlag);
                if (result == ResultCode.Success)
                {
                    // Stored only on Success, so a failed read is tried again on the next call
                    // instead of being remembered.
                    this.lastVpuSettingDataDict[VpuSettingDataType.True_False] = vpuData;
                }
                return result;
            }
            else if ((!vpuGetFlag) && (feGetFlag))
            {
                // Same cache logic for the application-settings-only read, under its own key.
                if (this.lastVpuSettingDataDict.ContainsKey(VpuSettingDataType.False_True))
                {
                    vpuData = this.lastVpuSettingDataDict[VpuSettingDataType.False_True];
                    return ResultCode.Success;
                }

                ResultCode result = _getVpuInfo(out vpuData, vpuGetFlag, feGetFlag);
                if (result == ResultCode.Success)
                {
                    this.lastVpuSettingDataDict[VpuSettingDataType.False_True] = vpuData;
                }
                return result;
            }

            // Both flags set, or both clear, bypass the cache in both directions.
            return this._getVpuInfo(out vpuData, vpuGetFlag, feGetFlag);
        }

        /// <summary>
        /// Builds a fresh VPUSettingData from the VPU: each section is read with CAGetXML and
        /// merged into the same object by ParseXML, then application settings are added when
        /// feGetFlag is set.
        /// </summary>
        private ResultCode _getVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag)
        {
            string tmp = null;
            ResultCode ret = ResultCode.Success;
            // A new object per call; ParseXML fills it through ref one section at a time.
            vpuData = new VPUSettingData();

            if (vpuGetFlag)
            {
                // Sections are skipped by rule: Backend clients skip TriggerSettings and
                // SpeedTriggerSettings, and three sections are read only from units that support
                // them.
                for (int i = 0; i < vpuTagTable.Length; i++)
                {
                    // BackendがLID付帯操作でVPUから情報を取得する事がある（Backend上の端末Listから、ケースNo・シリアルを編集など
                    //そのLIDはVPUからmac・端末ID・admin情報だけ取得できればいい
                    //端末ID編集権限がないアカウントからのアクセス時は、そもそもそのLIDは閲覧できないハズなので、ここでは対処しない
                    if (ClientType.Backend == vpuControl.GetClientType() &&
                        (vpuTagTable[i].Equals("<VPU><TriggerSettings>") || vpuTagTable[i].Equals("<VPU><SpeedTriggerSettings>")))
                    {
                        continue;
                    }

                    // BodyWornCameraSettings is read only when IsVpuVer30_40 holds.
                    if (this.vpuControl.IsVpuVer30_40() == false && vpuTagTable[i].Equals("<VPU><BodyWornCameraSettings>"))
                    {
                        continue;
                    }

                    // TriggerFilterSettings is read only when IsVpuVer30_60 holds.
                    if (this.vpuControl.IsVpuVer30_60() == false && vpuTagTable[i].Equals("<VPU><TriggerFilterSettings>"))
                    {
                        continue;
                    }

                    // UEMS2Settings is read only from VPU4000 units.
                    if (this.vpuControl.IsVpu4000() == false && vpuTagTable[i].Equals("<VPU><UEMS2Settings>"))
                    {
                        continue;
                    }

                    // The first failed section read returns its code; sections already parsed are
                    // dropped because vpuData is not handed on in a usable state.
                    ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(vpuTagTable[i], out tmp);
                    if (ResultCode.Success != ret)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        return ret;
                    }

                    // VPUの設定バージョンをセットする　（これ以前なら、番号は振られていない、以後の機種は、機種に応じた番号が振られている）
                    this.SetVpuVersionForDataOperation();

                    // Parsing uses the converter mode set by SetVpuVersionForDataOperation just
                    // above, which runs on every iteration; a parse failure ends the whole read as
                    // FatalError.
                    if (!convertCommand.ParseXML(ref vpuData, tmp))
                    {
                        return ResultCode.FatalError;
                    }
                }
            }

            // On units for which IsVpuVer30_20 is false, every CameraAudioSelect flag is forced to
            // false whatever the VPU returned. The cast expects AudioAllocationInfoVer25 and
            // throws for any other audio type.
            if (!vpuControl.IsVpuVer30_20() && vpuData.AudioAllocationInfo != null)
            {
                var audioAllocationInfoVer25 = (AudioAllocationInfoVer25)vpuData.AudioAllocationInfo;
                for (int i = 0; i < audioAllocationInfoVer25.CameraAudioSelect.Length; i++)
                {
                    audioAllocationInfoVer25.CameraAudioSelect[i] = false;
                }
                vpuData.AudioAllocationInfo = audioAllocationInfoVer25;
            }

            // Application settings come from a separate request; their result code becomes the
            // method's result while the VPU sections parsed above stay in vpuData.
            if (feGetFlag)
            {
                ConfigApplication configApplication;
                ret = GetApplicationSettings(out configApplication);
                // Assigned whatever ret is; GetApplicationSettings sets configApplication to a
                // non-null default on its default-writing path.
                vpuData.ConfigApplication = configApplication;
                return ret;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// アプリケーション情報設定取得
        /// </summary>
        /// <param name="configApplication">ConfigApplicationオブジェクト</param>
        /// <returns>VPU設定</returns>
        protected ResultCode GetApplicationSettings(out ConfigApplication configApplication)
        {
            // The extra-XML tag is the type name, "ConfigApplication".
            string targetTag = typeof(ConfigApplication).Name;
            configApplication = null;

            string xmlStr;
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAGetExtraXML(targetTag, out xmlStr);

            // FileError is tolerated here: it means no application settings are stored on the VPU
            // yet.
            if (ResultCode.Success != ret && ResultCode.FileError != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // When nothing is stored, defaults are built, uploaded to the VPU and returned, so the
            // next read finds a stored copy.
            if (ResultCode.FileError == ret || string.IsNullOrEmpty(xmlStr))
            {
                // 初期値を設定する
                return setInitialApplicationSettings(out configApplication);
            }

            // Otherwise the stored XML is deserialized, and may be written back if sections are
            // missing.
            return getApplicationSettings(xmlStr, out configApplication);
        }

        /// <summary>
        /// アプリ独自情報のVPU設定を行う
        /// </summary>
        /// <param name="configApplication">ConfigApplicationオブジェクト</param>
        /// <returns>結果</returns>
        private ResultCode sendApplicationSettings(ConfigApplication configApplication)
        {
            string tempFolderPath = GetTempFolder();
            // ca_ext0.xml is the name FESettingUpdate reads; FESettingUpdate then selects the
            // ConfigApplication root node and writes it again under the same name in its own temp
            // folder.
            string targetPath = Path.Combine(tempFolderPath, "ca_ext0.xml");

            try
            {
                // ファイル作成
                using (FileStream stream = new FileStream(targetPath, FileMode.CreateNew))
                {
                    // XmlSerializer writes ConfigApplication as the root element, which
                    // FESettingUpdate's SelectSingleNode(typeof(ConfigApplication).Name) looks
                    // for.
                    var dataSerial = new XmlSerializer(typeof(ConfigApplication));
                    dataSerial.Serialize(stream, configApplication);
                }

                // The upload result is returned; it is Success only if the extra-config open, the
                // upload and the close succeed.
                return FESettingUpdate(targetPath, AppliName.FE);
            }
            catch (Exception e)
            {
                // Any exception, such as FileMode.CreateNew meeting an existing file or a
                // serialization error, is logged and reported as FailedSetting.
                ICVApplication.AppLogger.Error(e);
                return ResultCode.FailedSetting;
            }
            finally
            {
                // The temp file and folder are removed on every path.
                DirFileUtil.DeleteFile(targetPath);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        /// <summary>
        /// 初期値のConfigApplicationを設定する
        /// ※VPUにないので、暫定で固めておく。
        /// </summary>
        /// <param name="configApplication">ConfigApplicationオブジェクト</param>
        /// <returns>結果</returns>
        private ResultCode setInitialApplicationSettings(out ConfigApplication configApplication)
        {
            // Units for which IsVpuVer30_130 holds use the constructor taking a string, called
            // with an empty string; others use the parameterless constructor.
            // getApplicationSettings makes the same choice for its fallback object.
            if (vpuControl.IsVpuVer30_130())
            {
                configApplication = new ConfigApplication("");
            }
            else
            {
                configApplication = new ConfigApplication();
            }
            // その他の初期値設定
            setConfigAppDefaultByVersion(ref configApplication);

            // The defaults are serialized to ca_ext0.xml in a new temp folder and uploaded the
            // same way as sendApplicationSettings does.
            string tempFolderPath = GetTempFolder();
            string targetPath = Path.Combine(tempFolderPath, "ca_ext0.xml");

            try
            {
                // ファイル作成
                using (FileStream stream = new FileStream(targetPath, FileMode.CreateNew))
                {
                    var dataSerial = new XmlSerializer(typeof(ConfigApplication));
                    dataSerial.Serialize(stream, configApplication);
                }

                // configApplication is already set before the upload, so the caller gets the
                // default object even when this returns an error.
                return FESettingUpdate(targetPath, AppliName.FE);
            }
            catch (Exception e)
            {
                // Serialization or file errors become FailedSetting; the defaults stay in
                // configApplication.
                ICVApplication.AppLogger.Error(e);
                return ResultCode.FailedSetting;
            }
            finally
            {
                DirFileUtil.DeleteFile(targetPath);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        /// <summary>
        /// アプリ独自情報のVPU設定文字列を取得し、格納する
        /// </summary>
        /// <param name="configApplication">ConfigApplicationオブジェクト</param>
        /// <returns>結果</returns>
        private ResultCode getApplicationSettings(string xml, out ConfigApplication configApplication)
        {
            // Starts as null so the finally block can tell whether deserialization produced an
            // object.
            configApplication = null;

            try
            {
                // The XML string is decoded as UTF-8 bytes for XmlSerializer.
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    var dataSerial = new XmlSerializer(typeof(ConfigApplication));
                    // The as cast gives null if the result is not a ConfigApplication; the finally
                    // block then replaces it with a default object.
                    configApplication = dataSerial.Deserialize(ms) as ConfigApplication;

                    // On units for which IsVpuVer30_20 holds, stored settings lacking a
                    // VideoStreaming, AudioStreaming or AudioInStreaming tag (IndexOf returns -1,
                    // or 0 at the very start) are written back as deserialized, with the
                    // properties those tags would have set left at the values the class's
                    // constructor gives them, so the VPU then stores all three sections.
                    if (vpuControl.IsVpuVer30_20())
                    {
                        if (0 >= xml.IndexOf("<VideoStreaming>") ||
                            0 >= xml.IndexOf("<AudioStreaming>") ||
                            0 >= xml.IndexOf("<AudioInStreaming>"))
                        {
                            // A failed write-back returns FailedSetting; configApplication still
                            // holds the deserialized values.
                            if (ResultCode.Success != sendApplicationSettings(configApplication))
                            {
                                return ResultCode.FailedSetting;
                            }
                        }
                    }

                    // その他の初期値設定
                    setConfigAppDefaultByVersion(ref configApplication);
                }
            }
            catch (Exception e)
            {
                // A deserialization exception is logged and reported as FatalError; the finally
                // block still supplies a usable object.
                ICVApplication.AppLogger.Error(e);
                return ResultCode.FatalError;
            }
            finally
            {
                // Makes sure the out value is never null, whether deserialization threw or
                // produced nothing, choosing the constructor by unit version as
                // setInitialApplicationSettings does.
                if (configApplication == null)
                {
                    // デシリアライズに失敗したとき、null埋めされるのを防ぐ
                    if (vpuControl.IsVpuVer30_130())
                    {
                        configApplication = new ConfigApplication("");
                    }
                    else
                    {
                        configApplication = new ConfigApplication();
                    }
                }
            }
            return ResultCode.Success;
        }

        #endregion

        #region OfficerInfo methods

        /// <summary>
        /// 警察官リストデータ作成
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="path">保存先パス</param>
        /// <returns>作成結果</returns>
        protected override ResultCode CreateOfficerListFile(OfficerNameList list, string path)
        {
            // The overload without a limit uses ConstDefine.OfficerMaxCount.
            return CreateOfficerListFile(list, path, ConstDefine.OfficerMaxCount);
        }

        /// <summary>
        /// 警察官リストデータ作成
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="path">保存先パス</param>
        /// <param name="officerMax">作成時MAX件数</param>
        /// <returns>作成結果</returns>
        protected override ResultCode CreateOfficerListFile(OfficerNameList list, string path, int officerMax)
        {
            // Widths of the five officer-list columns, 50, 1, 50, 50 and 256, passed with the
            // entry limit to the base implementation that writes the file.
            int[] columns = new int[5] { 50, 1, 50, 50, 256 };
            return base.CreateOfficerListFile(list, path, officerMax, columns);
        }

        #endregion

        #region Config methods

        /// <summary>
        /// 設定情報（圧縮ファイル）を反映する（VPUのみ）
        /// </summary>
        /// <returns>登録結果</returns>
        public override ResultCode RegisterConfigData()
        {
            // Applying a configuration package is refused unless in admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedForNoAdminMode.ToString());
                return ResultCode.FailedForNoAdminMode;
            }

            // Only *.crgz files directly inside the config directory are looked for, and only the
            // first one found is applied per call.
            string[] configFiles = Directory.GetFiles(GetConfigDirectory(), "*.crgz", SearchOption.TopDirectoryOnly);
            // No package means nothing to apply, which counts as success.
            if (null == configFiles || 0 == configFiles.Length)
            {
                return ResultCode.Success;
            }

            //  展開先フォルダ取得
            string UnZipPath = GetTempFolder();

            //  設定情報反映処理
            try
            {
                // The RegistConfig status is set for the whole import and cleared in the finally
                // block, whatever the outcome.
                VpuControl.vpuStatus.SetMode(VPUStatus.Status.RegistConfig);
                //  展開先フォルダ作成
                Directory.CreateDirectory(UnZipPath);
                //  CRGZファイル解凍
                object[] entryTable;
                string[] fieldfile, fieldname;
                string xmlfile = null;
                string backXML = null;

                // The decompressor is chosen by unit, VPU4000 first, then units for which
                // IsVpuVer30_12 holds, then the Ver25 format; each returns the unpacked objects,
                // field list files, field name file, VPU XML and application XML.
                if (this.vpuControl.IsVpu4000())
                {
                    if (!Lorvolin.PRIVATRA.ICV.FESDK.ConfigZip.DecompressVer40(configFiles[0],
                        UnZipPath, this.vpuControl.Ver40_Detail(), out entryTable, out fieldfile, out fieldname, out xmlfile, out backXML))
                    {
                        // A failed decompression jumps to the catch with an empty message and
                        // makes the whole import FailedSetting.
                        throw new Exception("");
                    }
                }
                else if (this.vpuControl.IsVpuVer30_12())
                {
                    if (!Lorvolin.PRIVATRA.ICV.FESDK.ConfigZip.DecompressVer30(configFiles[0],
                        UnZipPath, this.vpuControl.Ver30_Detail(), out entryTable, out fieldfile, out fieldname, out xmlfile, out backXML))
                    {
                        throw new Exception("");
                    }
                }
                else
                {
                    if (!Lorvolin.PRIVATRA.ICV.FESDK.ConfigZip.DecompressVer25(configFiles[0],
                        UnZipPath, out entryTable, out fieldfile, out fieldname, out xmlfile, out backXML))
                    {
                        throw new Exception("");
                    }
                }

                ResultCode ret;
                bool sspwdSkip = false;
                CFNRule cfnRule = null;   //cfn
                SSDInfo ssdInfo = null;   //ssd
                //  解凍したファイルを登録
                foreach (object item in entryTable)
                {
                    // When the package holds several CFNRule or SSDInfo objects, the last of each
                    // wins.
                    if (item is CFNRule)
                    {
                        cfnRule = (CFNRule)item;
                    }
                    else if (item is SSDInfo)
                    {
                        ssdInfo = (SSDInfo)item;
                    }
                }

                // The auto-record rule is registered even when the package has none, in which case
                // null is passed; the result of this call is not checked.
                RegisterCFNRule(ref cfnRule);

                // Radar gun library files go first; a failure throws and aborts the rest of the
                // import.
                if (fieldfile != null)
                {
                    ret = RegisterRadarGun(fieldfile);
                    if (ResultCode.Success != ret)
                    {
                        throw new Exception("Cannot regist radargun library(" + ret + ").");
                    }
                }

                // Field lists, admin list and classify list are registered; registerListFile
                // throws on the first failure, so a returned value always means they went through.
                ret = registerListFile(UnZipPath, fieldname, entryTable);

                // 署情報と電子署名でファイルが異なるので、ここで同時に設定する。
                if (xmlfile != null && backXML != null)
                {
                    // VPU設定
                    ret = StartRemoteUpdate(xmlfile, AppliName.FE, ssdInfo != null);
                    // The VPU XML is applied through remote update; LID notifications are
                    // suppressed when the package also carries SSD information.
                    if (ResultCode.Success != ret)
                    {
                        throw new Exception("Cannot regist config VPU XMLfile(" + ret + ").");
                    }

                    // The application XML is rewritten with the backend's current UpdateVersion
                    // before it is uploaded.
                    updateVersionInfo(backXML);

                    // アプリ設定
                    ret = FESettingUpdate(backXML, AppliName.FE);
                    // Application settings from the same package are applied after the VPU
                    // settings, so both halves of the package reach the unit together.
                    if (ResultCode.Success != ret)
                    {
                        throw new Exception("Cannot regist config FE XMLfile(" + ret + ").");
                    }
                }
                else if (this.vpuControl.IsVpu4000() && ssdInfo != null)
                {
                    // A VPU4000 package carrying SSD information but no VPU/application XML pair
                    // applies only the SSD information; sspwdSkip then stops the backend from
                    // being told a configuration was applied.
                    try
                    {
                        // VPU設定
                        sspwdSkip = true;

                        ret = this.vpuControl.GetConfigInterface().SetSSDInfo(ssdInfo);
                        if (ResultCode.Success != ret)
                        {
                            throw new Exception("Cannot update config SSD Password(" + ret + ").");
                        }
                    }
                    finally
                    {
                        DirFileUtil.DeleteFile(xmlfile);
                    }
                }

                // The first ConfigApplication object in the package supplies the five-field states
                // and defaults, which are written through SetFiveFieldsCoded; its result is not
                // checked.
                ConfigApplication configApplicationt = (from item in entryTable
                                                        where item is ConfigApplication
                                                        select item).FirstOrDefault() as ConfigApplication;

                if (configApplicationt != null)
                {
                    SetFiveFieldsCoded(configApplicationt.FieldAttribute, configApplicationt.FieldDefault);
                }

                // The backend is told a VPU configuration was applied unless the SSD-only path ran
                // or no backend connection exists.
                if (this.vpuControl.BEComm != null && sspwdSkip == false)
                {
                    this.vpuControl.BEComm.AppliedConfigData(UpdateVersion_Parser.ConfigType.VPUConfig);
                }

                //  CRGZファイル削除
                DirFileUtil.DeleteFile(configFiles[0]);
            }
            catch (Exception e)
            {
                // Only the message is logged; because the exception skips the package deletion, a
                // failed .crgz stays in the config directory and is picked up again by the next
                // call.
                ICVApplication.AppLogger.Error(e.Message);
                return ResultCode.FailedSetting;
            }
            finally
            {
                //  展開先フォルダ削除
                if (null != UnZipPath && Directory.Exists(UnZipPath))
                {
                    // Deleting the unpack folder is best effort; an error here is ignored so it
                    // cannot replace the import result.
                    try
                    {
                        Directory.Delete(UnZipPath, true);
                    }
                    catch
                    {
                    }
                }
                // Runs on every path, so the RegistConfig status never stays set after this
                // method.
                VpuControl.vpuStatus.ClearMode(VPUStatus.Status.RegistConfig);
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 設定情報（フォルダ内リスト）を反映する
        /// </summary>
        /// <param name="rootPath">設定情報フォルダパス</param>
        /// <param name="fieldfile">5項目リストファイル名</param>
        /// <param name="objlist">展開済みの設定情報</param>
        /// <returns>登録結果</returns>
        private ResultCode registerListFile(string rootPath, string[] fieldfile, object[] objlist)
        {
            // Starts as Error, so a package with no field files, no AdminInfo and no
            // ClassifyTagList returns Error; RegisterConfigData does not act on this value.
            ResultCode ret = ResultCode.Error;

            // Field list files are renamed and uploaded one by one; the first failure throws.
            if (fieldfile != null)
            {
                ret = RemoteUpdateFieldList(rootPath, fieldfile);
                if (ResultCode.Success != ret)
                {
                    throw new Exception("Cannot regist field list(" + ret + ").");
                }
            }

            // 乗員リスト反映
            AdminInfo adminInfo = (from item in objlist
                                   where item is AdminInfo
                                   select item).FirstOrDefault() as AdminInfo;
            // SetAdminInfo needs admin mode, which RegisterConfigData has already checked.
            if (adminInfo != null)
            {
                ret = SetAdminInfo(adminInfo);
                if (ResultCode.Success != ret)
                {
                    throw new Exception("Cannot regist admin list(" + ret + ").");
                }
            }

            // 分類入力書式を反映
            ClassifyTagList classifyTagList = (from item in objlist
                                               where item is ClassifyTagList
                                               select item).FirstOrDefault() as ClassifyTagList;
            // The first DefaultClassifyTag in the package, or null if none, is registered with the
            // tag list.
            if (classifyTagList != null)
            {
                DefaultClassifyTag defaultClassifyTag = null;
                foreach (object item in objlist)
                {
                    if (item is DefaultClassifyTag)
                    {
                        defaultClassifyTag = (DefaultClassifyTag)item;
                        break;
                    }
                }

                ret = RegisterClassify(classifyTagList, defaultClassifyTag);
                if (ResultCode.Success != ret)
                {
                    throw new Exception("Cannot regist classify list(" + ret + ").");
                }
            }

            // Holds the result of the last registration that ran, or Error when none ran.
            return ret;
        }

        #endregion

        /// <summary>
        /// VPUのバージョン(設定ファイルのバージョン）に合わせて、
        /// コンバーターの機能を切り替える
        /// </summary>
        internal void SetVpuVersionForDataOperation()
        {
            // Checks run from newest to oldest and the first match wins, so a unit that passes
            // several checks gets the highest code; for example a unit for which both
            // IsVpuVer40_20 and IsVpu4000 hold gets 102, not 100, and a unit passing none gets 0.
            if (this.vpuControl.IsVpuVer40_20())
            {
                DataOperation.CmpV30Control(102);
            }
            else if (this.vpuControl.IsVpu4000())
            {
                DataOperation.CmpV30Control(100);
            }
            else if (this.vpuControl.IsVpuVer30_130())
            {
                DataOperation.CmpV30Control(14);
            }
            else if (this.vpuControl.IsVpuVer30_120())
            {
                DataOperation.CmpV30Control(13);
            }
            else if (this.vpuControl.IsVpuVer30_110())
            {
                DataOperation.CmpV30Control(12);
            }
            else if (this.vpuControl.IsVpuVer30_100())
            {
                DataOperation.CmpV30Control(11);
            }
            else if (this.vpuControl.IsVpuVer30_90())
            {
                DataOperation.CmpV30Control(10);
            }
            else if (this.vpuControl.IsVpuVer30_80())
            {
                DataOperation.CmpV30Control(9);
            }
            else if (this.vpuControl.IsVpuVer30_70())
            {
                DataOperation.CmpV30Control(8);
            }
            else if (this.vpuControl.IsVpuVer30_60())
            {
                DataOperation.CmpV30Control(7);
            }
            else if (this.vpuControl.IsVpuVer30_51())
            {
                DataOperation.CmpV30Control(6);
            }
            else if (this.vpuControl.IsVpuVer30_50())
            {
                DataOperation.CmpV30Control(5);
            }
            else if (this.vpuControl.IsVpuVer30_40())
            {
                DataOperation.CmpV30Control(4);
            }
            else if (this.vpuControl.IsVpuVer30_30())
            {
                DataOperation.CmpV30Control(3);
            }
            else if (this.vpuControl.IsVpuVer30_20())
            {
                DataOperation.CmpV30Control(2);
            }
            else if (this.vpuControl.IsVpuVer30_12())
            {
                DataOperation.CmpV30Control(1);
            }
            else
            {
                DataOperation.CmpV30Control(0);
            }
        }

        #region Update method

        /// <summary>
        /// リモートアップデート開始
        /// </summary>
        /// <param name="path">XMLファイルのパス</param>
        /// <param name="aplName">アプリケーション種別</param>
        /// <returns>実行結果</returns>
        public override ResultCode StartRemoteUpdate(string path, AppliName aplName, bool skipLidNotiry)
        {
            // Success is only the initial value; every path below sets or returns its own result.
            ResultCode ret = ResultCode.Success;

            // The VPU XML is copied as ca.xml next to the source and only the copy is modified and
            // sent; the copy is overwritten if it already exists.
            string newfilename = Path.Combine(Path.GetDirectoryName(path), "ca.xml");
            if (false == DirFileUtil.CopyFile(path, newfilename, true))
            {
                ICVApplication.AppLogger.Error("Failed to copy file.");
                return ResultCode.FileError;
            }

            try
            {
                // The chain below runs after SetVpuVersionForDataOperation and its call is the one
                // that counts. It has no IsVpuVer40_20 branch, so a unit for which both
                // IsVpuVer40_20 and IsVpu4000 hold ends with 100 here.
                this.SetVpuVersionForDataOperation();

                //VPU設定反映
                if (this.vpuControl.IsVpu4000())
                {
                    Mk25VpuSettingLibrary.DataOperation.CmpV30Control(100);
                }
                else if (this.vpuControl.IsVpuVer30_130())
                {
                    DataOperation.CmpV30Control(14);
                }
                else if (this.vpuControl.IsVpuVer30_120())
                {
                    DataOperation.CmpV30Control(13);
                }
                else if (this.vpuControl.IsVpuVer30_110())
                {
                    DataOperation.CmpV30Control(12);
                }
                else if (this.vpuControl.IsVpuVer30_100())
                {
                    DataOperation.CmpV30Control(11);
                }
                else if (this.vpuControl.IsVpuVer30_90())
                {
                    DataOperation.CmpV30Control(10);
                }
                else if (this.vpuControl.IsVpuVer30_80())
                {
                    DataOperation.CmpV30Control(9);
                }
                else if (this.vpuControl.IsVpuVer30_70())
                {
                    DataOperation.CmpV30Control(8);
                }
                else if (this.vpuControl.IsVpuVer30_60())
                {
                    DataOperation.CmpV30Control(7);
                }
                else if (this.vpuControl.IsVpuVer30_51())
                {
                    DataOperation.CmpV30Control(6);
                }
                else if (this.vpuControl.IsVpuVer30_50())
                {
                    DataOperation.CmpV30Control(5);
                }
                else if (this.vpuControl.IsVpuVer30_40())
                {
                    DataOperation.CmpV30Control(4);
                }
                else if (this.vpuControl.IsVpuVer30_30())
                {
                    DataOperation.CmpV30Control(3);
                }
                else if (this.vpuControl.IsVpuVer30_20())
                {
                    DataOperation.CmpV30Control(2);
                }
                else if (this.vpuControl.IsVpuVer30_12())
                {
                    DataOperation.CmpV30Control(1);
                }
                else
                {
                    DataOperation.CmpV30Control(0);
                }
                // The check must read the file before WirelessSettingEncryption is turned on
                // below.
                bool wlanEquality = isWLANsettingSame(newfilename);     //暗号化設定の確認

                //一時ファイル内無線化設定側を暗号化設定で保存
                DataOperation.WirelessSettingEncryption = true;
                // With encryption turned on, reading and writing the file puts the wireless
                // section into its encrypted form.
                var settingBase = DataOperation.ReadFile(newfilename);
                if (wlanEquality)
                {
                    // When the file's SSIDs and keys equal the VPU's decoded ones, its Station
                    // part is replaced by the Station XML currently stored on the VPU.
                    settingBase = ChangeWLANsetting(settingBase);   //非暗号化の場合、一時保存ファイルの書き換え
                }
                DataOperation.WriteFile(newfilename, settingBase);

                // Turned off again so later conversions in this process are not affected.
                DataOperation.WirelessSettingEncryption = false;

                // ca.xml is uploaded before the update is started; a failed upload returns before
                // any update command.
                ret = SendFileToVpu(newfilename, null);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                // Probes the officer user list; if another process holds it the update is
                // cancelled, while any other result lets the update go on.
                ResultCode ret2 = ((Request_V25)vpuControl.RequestCommand).CAOpenListFile(AppliName.FE, FileType.USER01);

                if (ret2 == ResultCode.OtherProcessError)
                {
                    ICVApplication.AppLogger.Warn("Cancel update (userlist is already opened by other process.)");
                    return ResultCode.OtherProcessError;
                }

                // LID notifications raised while the unit applies the update are suppressed when
                // the caller asks for it.
                if (skipLidNotiry)
                    AddSkipLidNotify();

                // Starts a QUICK remote update of the uploaded settings for the given application.
                ret = ((Notify_V25)vpuControl.NotifyCommand).CAStartRemoteUpdate(aplName, UpdateType.QUICK);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }

                return ret;
            }
            finally
            {
                // Only the ca.xml copy is deleted; the caller's source file stays.
                DirFileUtil.DeleteFile(newfilename);
            }
        }

        /// <summary>
        /// 展開済み設定フォルダの設定項目を反映
        /// </summary>
        /// <param name="path">申請アプリケーションXMLファイル</param>
        /// <returns>設定結果</returns>
        public override ResultCode FESettingUpdate(string path, AppliName aplName)
        {
            ResultCode ret = ResultCode.Success;

            // 申請アプリケーションID用TEMPフォルダ作成
            string tempFolderPath = GetTempFolder();

            // 申請アプリケーションのファイルを作成
            string szoutputpath = Path.Combine(tempFolderPath, "ca_ext0.xml");
            // An empty ca_ext_def0.xml is uploaded after the real settings file.
            string deletefile = Path.Combine(tempFolderPath, "ca_ext_def0.xml");
            try
            {
                // The file must have ConfigApplication as its root element; otherwise
                // SelectSingleNode returns null, the next line throws, and the catch reports
                // FailedSetting.
                XmlDocument vpuconf = new XmlDocument();
                vpuconf.Load(path);

                XmlNode tltnode = vpuconf.SelectSingleNode(typeof(ConfigApplication).Name);
                // Only the ConfigApplication element's outer XML is written, so any XML
                // declaration in the source is dropped.
                File.WriteAllText(szoutputpath, tltnode.OuterXml);

                //空ファイルを作成
                using (File.Create(deletefile))
                { }

                // 申請アプリケーションを設定開始
                ret = ((Request_V25)vpuControl.RequestCommand).CAOpenExtraConfig(aplName);
                // If the extra-config session cannot be opened nothing is sent; the finally block
                // still removes the temp files.
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                // アプリ設定
                ResultCode sendRet = SendFileToVpu(szoutputpath, null);

                // アプリ設定削除
                SendFileToVpu(deletefile, null);

                // The session is always closed after the two uploads; the result of uploading the
                // empty file is not checked.
                ret = ((Request_V25)vpuControl.RequestCommand).CACloseExtraConfig(aplName);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }
                // An upload failure takes precedence over a close failure in the returned code.
                if (ResultCode.Success != sendRet)
                {
                    ICVApplication.AppLogger.Error(sendRet.ToString());
                    ret = sendRet;
                }
            }
            catch (Exception e)
            {
                // Load errors, a missing ConfigApplication node or file errors end up as
                // FailedSetting.
                log.OutputExceptLog(e);
                ret = ResultCode.FailedSetting;
            }
            finally
            {
                // Both temp files and their folder are removed on every path.
                DirFileUtil.DeleteFile(szoutputpath);
                DirFileUtil.DeleteFile(deletefile);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }

            return ret;
        }

        /// <summary>
        /// ファイル反映用ファイルを登録する。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="aplName">アプリケーション名</param>
        /// <param name="fileType">ファイル種別</param>
        /// <param name="keyFlag">true/false</param>
        /// <returns>結果</returns>
        public override ResultCode SetListFile(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            string fileName;
            string updPath = string.Empty;
            string targetFile;
            ResultCode ret;

            // A missing source file is reported before anything is encrypted, copied or locked.
            if (!File.Exists(path))
            {
                ICVApplication.AppLogger.Error(ResultCode.NotFileOpenOrCreate.ToString());
                return ResultCode.NotFileOpenOrCreate;
            }

            // USER01, USER02 and USER04 lists are AES-encrypted in place: the caller's file at
            // path is overwritten with the encrypted form, so a caller reusing the file must write
            // it again, as ClearPersonalInformation does.
            if (fileType == FileType.USER01 || fileType == FileType.USER02 || fileType == FileType.USER04)
            {
                /* AES暗号化 */
                // 出力先ファイル名を入力ファイルから求める (ext -> "tmp*"（例. ".dat" -> ".tmpdat")

                var fileName_without_extension = Path.GetFileNameWithoutExtension(path) + @"tmp";
                // The encrypted copy goes next to the source with "tmp" added before the
                // extension, e.g. C:\t\wofficer.txt becomes C:\t\wofficertmp.txt, and is then
                // copied over the source.
                var encodeFilePath = Path.Combine(Path.GetDirectoryName(path), fileName_without_extension) + Path.GetExtension(path);

                try
                {
                    // A negative result means encoding failed; USER01 gets
                    // FailedAESEncodeOfficerList and both USER02 and USER04 get
                    // FailedAESEncodePermission.
                    if (0 > AesEncryption.EncodeAesFile(path, encodeFilePath))
                    {
                        ICVApplication.AppLogger.Error("Failed to Encode AES File. src: {0}, dest: {1}", path, encodeFilePath);
                        return fileType == FileType.USER01 ? ResultCode.FailedAESEncodeOfficerList : ResultCode.FailedAESEncodePermission;
                    }
                    DirFileUtil.CopyFile(encodeFilePath, path, true);
                }
                finally
                {
                    /* 暗号化した一時ファイルを削除する */
                    if (File.Exists(encodeFilePath)) DirFileUtil.DeleteFile(encodeFilePath);
                }

            }

            // The hash is taken after encryption, so it matches the bytes stored on the VPU, which
            // is what isValidKey recomputes after a download.
            if (keyFlag)
            {
                // hashキーをファイル名に付加する

                // MD5認証キー、ファイル名の取得
                string pathhash = getHashKey(path);
                // A file that cannot be opened for hashing is reported as NotFileOpenOrCreate.
                if (string.IsNullOrEmpty(pathhash))
                {
                    ICVApplication.AppLogger.Error(ResultCode.NotFileOpenOrCreate.ToString());
                    return ResultCode.NotFileOpenOrCreate;
                }

                // Upload name is the file type, an underscore and the hex hash, e.g.
                // USER03_<hash>.txt; getFileHashKey later reads the hash back from the text after
                // the underscore.
                fileName = fileType.ToString() + "_" + pathhash + ".txt";

                // 申請アプリケーションID用TEMPフォルダ作成
                updPath = GetTempFolder();

                targetFile = Path.Combine(updPath, fileName);

                // The renamed copy lives in its own temp folder; the source file itself is not
                // renamed.
                DirFileUtil.CopyFile(path, targetFile, true);
            }
            else
            {
                // Without keyFlag the file is uploaded under its own name and nothing is copied.
                targetFile = path;
                fileName = Path.GetFileName(path);
            }

            try
            {
                // OpenListFileでロックをかける
                ret = uploadListFile(aplName, fileType, targetFile);
            }
            finally
            {
                // Only the renamed copy and its folder are deleted; the caller's file is left in
                // place.
                if (keyFlag)
                {
                    DirFileUtil.DeleteFile(targetFile);
                    DirFileUtil.DeleteDirectory(updPath);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same steps as SetListFile except that the AES step is skipped, so USER01, USER02 and
        /// USER04 content is uploaded exactly as given.
        /// </summary>
        public override ResultCode SetListFileNoEncodeForAES(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            string fileName;
            string updPath = string.Empty;
            string targetFile;
            ResultCode ret;

            if (!File.Exists(path))
            {
                ICVApplication.AppLogger.Error(ResultCode.NotFileOpenOrCreate.ToString());
                return ResultCode.NotFileOpenOrCreate;
            }

            if (keyFlag)
            {
                // hashキーをファイル名に付加する
                // MD5認証キー、ファイル名の取得
                string pathhash = getHashKey(path);
                if (string.IsNullOrEmpty(pathhash))
                {
                    ICVApplication.AppLogger.Error(ResultCode.NotFileOpenOrCreate.ToString());
                    return ResultCode.NotFileOpenOrCreate;
                }

                fileName = fileType.ToString() + "_" + pathhash + ".txt";

                // 申請アプリケーションID用TEMPフォルダ作成
                updPath = GetTempFolder();

                targetFile = Path.Combine(updPath, fileName);

                DirFileUtil.CopyFile(path, targetFile, true);
            }
            else
            {
                targetFile = path;
                fileName = Path.GetFileName(path);
            }

            try
            {
                // OpenListFileでロックをかける
                ret = uploadListFile(aplName, fileType, targetFile);
            }
            finally
            {
                if (keyFlag)
                {
                    DirFileUtil.DeleteFile(targetFile);
                    DirFileUtil.DeleteDirectory(updPath);
                }
            }

            return ret;
        }
        /// <summary>
        /// Uploads one file between CAOpenListFile and CACloseListFile; the close always runs once
        /// the open has not failed outright, and its file name tells the VPU which file was sent.
        /// </summary>
        private ResultCode uploadListFile(AppliName aplName, FileType fileType, string file)
        {
            // OpenListFileでロックをかける
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAOpenListFile(aplName, fileType);
            // FileError from the open means no list of this type exists on the VPU yet, and the
            // upload still goes ahead.
            if (ResultCode.Success != ret && ResultCode.FileError != ret) // リストファイルがない時はSuccessを返す。
            {
                ICVApplication.AppLogger.Error("{0} = CAOpenListFile({1}, {2}),", ret, aplName, fileType);
                return ret;
            }

            try
            {
                // VPUに同一ファイルがあるかチェック
                if (existsSameFileInVpu(file))
                {
                    // With keyFlag the name embeds the content hash, so a file of the same name in
                    // the import folder stands for the same content and the upload is skipped as a
                    // success.
                    return ResultCode.Success;
                }

                ret = SendFileToVpu(file, null);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error("{0} (Send File: {1}", ret, file);
                }
            }
            catch (Exception e)
            {
                // An exception after a successful open turns the result into Error; an earlier
                // error code is kept.
                ICVApplication.AppLogger.Error(e);
                // カメラのリセットでワーカースレッドが例外が発生してしまうので抑制するが
                // 基本的には例外が発生する事はない処理なので、それなりに問題がある状態だと考えられる
                ret = (ret == ResultCode.Success) ? ResultCode.Error : ret;
            }
            finally
            {
                // On success the close gets the uploaded file's name; on failure a dummy name
                // built by getCACloseListFileName.
                string CACloseListFileName = getCACloseListFileName(fileType, (ResultCode.Success == ret) ? file : null);
                ResultCode retClose = ((Request_V25)vpuControl.RequestCommand).CACloseListFile(aplName, fileType, CACloseListFileName);
                if (ResultCode.Success != retClose)
                {
                    ICVApplication.AppLogger.Error("{0} = CACloseListFile({1}, {2}, {3}),", retClose, aplName, fileType, file);
                    // A close error replaces the result only when everything before it succeeded,
                    // so the first failure is what the caller sees.
                    if (ResultCode.Success == ret)
                    {
                        ret = retClose;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// VPUのimport配下に指定したファイルが存在するかチェックする
        /// </summary>
        /// <param name="filename">ローカルのファイルのパス</param>
        /// <returns>指定したファイルが存在すればtrue</returns>
        private bool existsSameFileInVpu(string filename)
        {
            // Lists the .txt files in the VPU import folder and compares them with the local
            // file's name only.
            string vpuFileUri = vpuControl.GetImportUrl();
            List<string> files = vpuControl.GetFiles(vpuFileUri, ".txt").ToList();

            // An empty listing means no match, so the file is uploaded.
            if (files == null || files.Count == 0)
            {
                return false;
            }

            // list内のアイテムがnullだとアクセスした時にエラーになることがあるので先に除いておく
            files.RemoveAll(delegate(string item) { return item == null; });
            // Entries are reduced to bare names, and the comparison ignores case.
            files = files.ConvertAll<string>(delegate(string item) { return Path.GetFileName(item); });
            return files.Exists(delegate(string item) { return item.Equals(Path.GetFileName(filename), StringComparison.OrdinalIgnoreCase); });
        }

        /// <summary>
        /// ファイル反映用ファイルを取得する。
        /// </summary>
        /// <param name="aplName">アプリケーション名</param>
        /// <param name="fileType">ファイル種別</param>
        /// <param name="keyFlag">true/false</param>
        /// <param name="localPath">ファイルパス</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetListFile(AppliName aplName, FileType fileType, bool keyFlag, out string localPath)
        {
            // ListFileをダウンロード
            ResultCode ret = downloadListFile(aplName, fileType, out localPath);

            // Any download failure, including FileError for a missing list, is returned as is;
            // callers treat FileError as "no list".
            if (ResultCode.Success != ret)
            {
                return ret;
            }

            // TEMP\USER01_WOFFICER.txt
            if (keyFlag && !isValidKey(localPath))
            {
                // A file whose name does not carry the MD5 of its content is deleted and reported
                // as NotFileOpenOrCreate.
                DirFileUtil.DeleteFile(localPath);
                ICVApplication.AppLogger.Error("Invalid MD5 Key");

                return ResultCode.NotFileOpenOrCreate;
            }

            // Only USER01, USER02 and USER04 may need AES decoding; other types are returned as
            // downloaded.
            if (fileType == FileType.USER01 || fileType == FileType.USER02 || fileType == FileType.USER04)
            {
                // Officer and admin lists that isPlainOfficerList accepts as plain text are
                // returned without decoding.
                if (fileType == FileType.USER01 || fileType == FileType.USER02)
                    if (isPlainOfficerList(localPath))
                        return ResultCode.Success;
                //とりあえずの対応。Permissionは新しく変換しない場合はAESの復号かけなくていいい事に…
                if (fileType == FileType.USER04)
                {
                    // A permission file that already parses as Permission is returned without
                    // decoding; a parse failure is only logged and the AES path below runs.
                    try
                    {
                        //parse成功だったら、復号化せずに処理終了
                        XmlSerializer serializer;
                        serializer = new XmlSerializer(typeof(Permission));
                        Permission permission;
                        using (StreamReader srPer = new StreamReader(localPath))
                        {
                            permission = ConfigZip.readerPermission(srPer);
                        }
                        return ResultCode.Success;
                    }
                    catch (Exception e)
                    {
                        log.OutputErrLogging(e.Message);
                    }
                }

                /* AES復号化 */
                // 出力先ファイル名を入力ファイルから求める (ext -> "tmp*"（例. ".dat" -> ".tmpdat")

                var fileName_without_extension = Path.GetFileNameWithoutExtension(localPath) + @"tmp";
                // The decoded output goes to the same name with "tmp" before the extension and is
                // then copied over localPath.
                var decodeFilePath = Path.Combine(Path.GetDirectoryName(localPath), fileName_without_extension) + Path.GetExtension(localPath);

                try
                {
                    // A negative result means decoding failed; USER01 gets
                    // FailedAESDecodeOfficerList and both USER02 and USER04 get
                    // FailedAESDecodePermission.
                    if (0 > AesEncryption.DecodeAesFile(localPath, decodeFilePath))
                    {
                        ICVApplication.AppLogger.Error("Failed to Decode AES File. src: {0}, dest: {1}", localPath, decodeFilePath);
                        return fileType == FileType.USER01 ? ResultCode.FailedAESDecodeOfficerList : ResultCode.FailedAESDecodePermission;
                    }
                    DirFileUtil.CopyFile(decodeFilePath, localPath, true);
                }
                finally
                {
                    /* 復号化した一時ファイルを削除する */
                    if (File.Exists(decodeFilePath)) DirFileUtil.DeleteFile(decodeFilePath);
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 整合性チェック
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool isValidKey(string filePath)
        {
            // Recomputes the content hash and compares it with the hash carried in the file name;
            // any exception counts as invalid.
            try
            {
                // A null or empty hash means the file could not be opened for hashing.
                string key = getHashKey(filePath);            // ファイル先頭のハッシュ値から算出したキー
                if (string.IsNullOrEmpty(key))
                {
                    ICVApplication.AppLogger.Error("Failed to get hash key.");
                    return false;
                }

                // For USER01_3fa9c1.txt the name key is "3fa9c1".
                string name = getFileHashKey(filePath);       // ファイル名の中から取得したキー

                // The comparison ignores case, so an upper-case hash in a name still matches the
                // lower-case hex from getHashKey.
                return key.Equals(name, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception e)
            {
                ICVApplication.AppLogger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// VPUからListファイルを取得する
        /// </summary>
        /// <param name="aplName">アプリケーション名</param>
        /// <param name="fileType">ファイル種別</param>
        /// <param name="localPath">保存先パス</param>
        /// <returns>ダウンロード結果</returns>
        private ResultCode downloadListFile(AppliName aplName, FileType fileType, out string localPath)
        {
            // Null until a target path is found, so callers can tell that nothing was downloaded.
            localPath = null;

            int retryCount = 0;
            ResultCode ret = ResultCode.Error;
            ResultCode retLast = ResultCode.Error;
            // Runs until a download succeeds or downloadRetryMax + 1 attempts are used; with
            // downloadRetryMax 2 there are at most three attempts.
            while (ResultCode.Success != ret && retryCount <= downloadRetryMax)
            {
                if (0 < retryCount)
                {
                    // Only a busy list (OtherProcessError from the previous open) waits one second
                    // before the next attempt; other failures are tried again at once.
                    if (ResultCode.OtherProcessError == retLast)
                    {
                        // 他プロセスが開いている場合は、1秒間隔でリトライする
                        Thread.Sleep(1000);
                    }

                    ICVApplication.AppLogger.Info("Retry to download list file ({0}, {1}) {2}/{3}", aplName, fileType, retryCount, downloadRetryMax);
                }
                ++retryCount;

                // VPUのUSB及びFTPに公開ファイルがセットされていない場合はnullを返す
                retLast = ((Request_V25)vpuControl.RequestCommand).CAOpenListFile(aplName, fileType);
                ret = retLast;
                // FileError means no list of this type exists on the VPU, so further attempts
                // would not help and the loop stops with that code.
                if (ResultCode.FileError == retLast)
                {
                    break;  // 対象のListファイルが存在しない場合
                }
                else if (ResultCode.Success != retLast)
                {
                    // Any other open error is retried without a close, because nothing was opened.
                    continue; // ビジー状態の場合
                }

                string url = null;

                try
                {
                    // ファイル取得
                    ret = getTargetFilePath(fileType, out localPath, out url);
                    // No matching file in the import folder is retried; if it stays missing, its
                    // FileError is what the method returns.
                    if (ResultCode.Success != ret)
                    {
                        ICVApplication.AppLogger.Error("Failed to get file list ({0}, {1})", aplName, fileType);
                        continue;
                    }

                    // Downloads the VPU file to the local temp path; a failure leaves ret set for
                    // the loop condition.
                    ret = vpuControl.DownloadFile(url, localPath);
                    if (ResultCode.Success != ret)
                    {
                        ICVApplication.AppLogger.Error("{0} (Download File: {1}", ret, Path.GetFileName(url));
                    }
                }
                catch (Exception e)
                {
                    // An exception counts as Error unless an earlier failure code is already set.
                    ICVApplication.AppLogger.Error(e);
                    // カメラのリセットでワーカースレッドが例外が発生してしまうので抑制するが
                    // 基本的には例外が発生する事はない処理なので、それなりに問題がある状態だと考えられる
                    ret = (ret == ResultCode.Success) ? ResultCode.Error : ret;
                }
                finally
                {
                    // The list is closed only when this attempt's open succeeded, with the
                    // downloaded name or a dummy name.
                    if (ResultCode.Success == retLast) //ビジーエラーじゃない場合
                    {
                        string CACloseListFileName = getCACloseListFileName(fileType, url);
                        ResultCode retClose = ((Request_V25)vpuControl.RequestCommand).CACloseListFile(aplName, fileType, CACloseListFileName);
                        if (ResultCode.Success != retClose)
                        {
                            ICVApplication.AppLogger.Error("{0} = CACloseListFile({1}, {2}, {3}),", retClose, aplName, fileType, CACloseListFileName);
                        }
                    }
                }
            }

            // localPath may still hold a path after a failed download attempt.
            return ret;
        }

        private string getCACloseListFileName(FileType fileType, string url)
        {
            // With no file name to report, a dummy name is built from the type, e.g. USER01 gives
            // "USER01_00000000000000000000000000000000.dummy".
            if (string.IsNullOrEmpty(url))
            {
                // ダウンロードを伴わない正常終了時やダウンロードエラー時は適当なダミーのファイル名でCloseする。
                // VPU4000ではtypeが合致していればファイル名は適当でもいいが、VPU4032では現場確認のファイル名も相違しているので、拠点管理ファイルのパスにすると一部表示が問題を起こすので合わせない。
                return string.Format("{0}_00000000000000000000000000000000.dummy", fileType);
            }
            // Otherwise the last segment of the VPU URL, i.e. the file that was transferred.
            return Path.GetFileName(url);
        }

        /// <summary>
        /// VPUのUSB及びFTPメディア上で反映先のファイルを取得するパスを検索する
        /// </summary>
        /// <param name="type">取得種別（USER01～04,WSHIFT・・）</param>
        /// <param name="localPath">取得先ローカルパス</param>
        /// <param name="vpuPath">取得先VPUパス</param>
        /// <returns>取得結果</returns>
        private ResultCode getTargetFilePath(FileType type, out string localPath, out string vpuPath)
        {
            localPath = null;
            vpuPath = null;

            // Files are looked up in the VPU import folder; no import URL means the configuration
            // cannot be read and FailedGetConfig is returned.
            string url = vpuControl.GetImportUrl();

            if (string.IsNullOrEmpty(url))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }

            // searchFile returns the first .txt name that starts with the type name.
            string fileName = searchFile(url, type);
            if (string.IsNullOrEmpty(fileName))
            {
                ICVApplication.AppLogger.Warn("No File");
                return ResultCode.FileError;
            }

            // The local copy keeps the VPU file name under the folder GetTempFolder returns, which
            // callers delete after use.
            localPath = Path.Combine(GetTempFolder(), Path.GetFileName(fileName));
            vpuPath = url + "/" + fileName;

            return ResultCode.Success;
        }

        /// <summary>
        /// 認証キーリスト取得
        /// </summary>
        /// <param name="fieldNo">項目番号</param>
        /// <param name="list">リスト</param>
        /// <returns>結果</returns>
        public override ResultCode GetFieldList(int fieldNo, out FieldList list)
        {
            // An empty list is returned for bad input, missing files and errors alike.
            list = new FieldList();

            ResultCode ret = ResultCode.Success;

            // Accepts only field numbers 0 to 4, as RegisterField does.
            if (0 > fieldNo || 5 <= fieldNo)
            {
                ICVApplication.AppLogger.Error(fieldNo.ToString());
                return ResultCode.InvalidArgument;
            }

            FileType type = getFileType(fieldNo);

            string localPath;
            ret = GetListFile(AppliName.FE, type, true, out localPath);

            // No list on the VPU is reported as success with the empty list.
            if (ResultCode.FileError == ret)
            {
                return ResultCode.Success;
            }
            else if (ResultCode.Success != ret || string.IsNullOrEmpty(localPath))
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            string name;
            // The base class parses the downloaded file into list; the name it returns is not used
            // here.
            ret = GetFieldList(fieldNo, localPath, out list, out name); // FIFTY_0(XXXX).txt がtempフォルダ内に取得される。
            // The file and its folder are removed before returning, whatever the parse result.
            DirFileUtil.DeleteFile(localPath);
            if (!string.IsNullOrEmpty(localPath)) DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));

            return ret;
        }

        /// <summary>
        /// 詳細検索のフィールドNoから、ファイル種別に変換する。
        /// </summary>
        /// <param name="fieldNo">項目番号</param>
        /// <returns>FileType</returns>
        /// <summary>
        /// 設定ファイルの5項目リスト(field1.txt～field5.txt)を項目のファイル名にして登録する
        /// </summary>
        /// <param name="rootPath">設定情報フォルダパス</param>
        /// <param name="fieldfile">5項目リストファイル</param>
        /// <returns>登録結果</returns>
        private ResultCode RemoteUpdateFieldList(string rootPath, string[] fieldfile)
        {
            // Maps each package file named fieldN.txt, N from 1 to 5, to field number N-1:
            // sub/field3.txt is moved to sub/<GetFieldFilename(2)> and uploaded as WSHIFT. Names
            // are compared case-sensitively and files with any other name are skipped.
            ResultCode ret = ResultCode.Success;
            foreach (string file in fieldfile)
            {
                for (int fieldNo = 0; fieldNo < 5; fieldNo++)
                {
                    if (string.Compare(Path.GetFileName(file), "field" + (fieldNo + 1).ToString() + ".txt") != 0)
                    {
                        continue;
                    }
                    string fieldPath = Path.Combine(rootPath, Path.GetDirectoryName(file), GetFieldFilename(fieldNo));
                    // The file is moved, not copied, inside the unpack folder; that folder is
                    // removed by RegisterConfigData.
                    File.Move(Path.Combine(rootPath, file), fieldPath);
                    ret = SetListFile(fieldPath, AppliName.FE, getFileType(fieldNo), true);
                    if (ResultCode.Success != ret)
                    {
                        ICVApplication.AppLogger.Error(ret.ToString());
                        // The first failed upload stops the remaining field files.
                        return ret;
                    }
                    break;
                }
            }
            return ret;
        }

        private FileType getFileType(int fieldNo)
        {
            // Maps field numbers 0 to 4 to their list types; any other value falls back to
            // WAGENCY, which is why callers check the range first.
            switch (fieldNo)
            {
                case 0:
                    return FileType.WAGENCY;

                case 1:
                    return FileType.WUNIT;

                case 2:
                    return FileType.WSHIFT;

                case 3:
                    return FileType.WAREA;

                case 4:
                    return FileType.WVEHICLEID;

                default:
                    return FileType.WAGENCY;
            }
        }

        /// <summary>
        /// 対象ファイルを検索
        /// </summary>
        /// <param name="url">対象ディレクトリ</param>
        /// <returns>ファイル名</returns>
        private string searchFile(string url, FileType fileType)
        {
            try
            {
                // Reads the .txt files listed in the given VPU directory.
                List<string> files = vpuControl.GetFiles(url, ".txt").ToList();
                if (files == null || files.Count == 0)
                {
                    return null;
                }

                // ファイルの中に認証キーを持たないファイルも含まれているため、ケース拠点のキーごと持っているファイルが来るとnullになってしまう
                return files.Find(delegate(string item)
                {
                    // Prefix match ignoring case; the first match in listing order wins, so with
                    // two files of the same type only the first is used.
                    return Path.GetFileName(item).StartsWith(
                        fileType.ToString(), StringComparison.OrdinalIgnoreCase);
                });
            }
            catch
            {
                // Any listing error is treated as "no file", which getTargetFilePath reports as
                // FileError.
                return null;
            }
        }

        /// <summary>
        /// MD5を取得する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>MD5認証キー文字列</returns>
        internal static string getHashKey(string path)
        {
            FileStream fs = null;
            string hashKeyStr = null;
            try
            {
                // The file is opened with ReadWrite access, so a read-only file or one locked by
                // another process cannot be hashed and the method returns null.
                fs = File.Open(path, FileMode.Open, FileAccess.ReadWrite);

                // long型ハッシュ値
                ICVMD5 md5 = new ICVMD5();
                // Hash is computed over the whole file content from the start of the stream.
                byte[] hashKey = md5.ComputeHash(fs);

                // MD5
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashKey.Length; i++)
                {
                    // Each byte becomes two lower-case hex digits, e.g. 0x0A gives "0a".
                    sb.Append(hashKey[i].ToString("x2"));
                }
                hashKeyStr = sb.ToString();
            }
            catch
            {
                // Any failure yields null, which callers treat as "no key".
                hashKeyStr = null;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            return hashKeyStr;
        }

        /// <summary>
        /// ファイル名を取得し、MD5を取得する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>MD5認証キー文字列</returns>
        private string getFileHashKey(string path)
        {
            string c;
            string hashKeyStr = null;

            try
            {
                // 基本プロパティの取得
                string name = Path.GetFileNameWithoutExtension(path);

                // 文字毎に切り分ける
                bool isFindUnderBar = false;
                // Collects every character after the first underscore and drops later underscores:
                // "USER01_ab_cd" gives "abcd", and a name without an underscore gives null.
                for (int i = 0; i < name.Length; i++)
                {
                    c = name.Substring(i, 1);

                    if ("_" == c)
                    {
                        isFindUnderBar = true;
                    }
                    else if (isFindUnderBar)
                    {
                        // "_" の後の文字は、MD5キー
                        hashKeyStr += c;
                    }
                }
            }
            catch
            {
                // Only a null path could reach this; the result is then null.
                hashKeyStr = null;
            }

            return hashKeyStr;
        }

        #endregion

        #region 情報の取得系メソッド

        /// <summary>
        /// 乗員情報取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>結果</returns>
        public override ResultCode SetAdminInfo(AdminInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // ファイル作成用TEMPフォルダ作成
            string tempFolderPath = GetTempFolder();
            // wofficer.txt is the local working name; the upload is renamed with the content hash.
            string fileName = Path.Combine(tempFolderPath, "wofficer.txt");

            try
            {
                // The admin list is written as an officer list limited to AdminInfo.ADMIN_MAX_NUM
                // entries.
                ResultCode ret = CreateOfficerListFile((OfficerNameList)info, fileName, AdminInfo.ADMIN_MAX_NUM);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error("Failed to create list file.");
                    return ret;
                }

                // USER02 is one of the AES-encrypted types, so SetListFile encrypts this file
                // before uploading it.
                ret = SetListFile(fileName, AppliName.FE, FileType.USER02, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                }

                return ret;
            }
            finally
            {
                DirFileUtil.DeleteFile(fileName);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }
        }

        /// <summary>
        /// 乗員リストデータを取得する
        /// </summary>
        /// <param name="type">取得種別</param>
        /// <param name="max">取得件数</param>
        /// <param name="list">取得データ</param>
        /// <returns>処理結果</returns>
        protected ResultCode GetUserList(FileType type, int max, out OfficerNameList list)
        {
            // An empty list is returned when the VPU has no list or anything fails.
            list = new OfficerNameList();
            string localPath = null;

            try
            {
                ResultCode ret = GetListFile(AppliName.FE, type, true, out localPath);     //信頼性は保障されているとして父クラスの指定でOK

                // A missing list is not an error; the empty list is returned with Success.
                if (ResultCode.FileError == ret)
                {
                    // ファイルなしは却下ではない
                    return ResultCode.Success;
                }
                else if (ResultCode.Success != ret || string.IsNullOrEmpty(localPath))
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                string name;
                // The base class reads at most max entries from the downloaded file.
                ret = GetOfficerList(localPath, out list, out name, max);
                if (ResultCode.Success != ret || null == list)
                {
                    ICVApplication.AppLogger.Error("Failed to read list file.");
                    return ret;
                }
            }
            finally
            {
                // The downloaded file and its folder are removed on every path.
                DirFileUtil.DeleteFile(localPath);
                if (!string.IsNullOrEmpty(localPath)) DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 乗員情報取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>結果</returns>
        public override ResultCode GetAdminInfo(out AdminInfo info)
        {
            info = new AdminInfo();

            OfficerNameList okj;
            // Reads the USER02 list with a limit of 10 entries.
            ResultCode ret = GetUserList(FileType.USER02, 10, out okj);

            // On success the list is wrapped in a new AdminInfo; otherwise the empty one created
            // above is returned.
            if ((ResultCode.Success == ret) && (null != okj))
            {
                info = new AdminInfo(okj);
            }

            return ret;
        }

        /// <summary>
        /// 乗員情報取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>結果</returns>
        public override ResultCode SetAdminSetInfo(AdminSetInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Every upload mode other than Manual turns automatic upload on in the backend; this
            // happens before the VPU write and its result is not checked.
            bool automatic = (UploadType.Manual != info.UploadMode);
            vpuControl.GetBECommunicationInterface().AutoUpload(automatic, null, null);

            object[] arr = new object[1];
            arr[0] = info;

            // The admin settings are written as one VPU section through SetVpuInfo, with no
            // rollback snapshot.
            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 乗員情報取得
        /// </summary>
        /// <param name="info">情報</param>
        /// <returns>結果</returns>
        public override ResultCode GetAdminSetInfo(out AdminSetInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();

            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.AdminSetInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// アプリケーション設定情報登録
        /// </summary>
        /// <param name="info">アプリケーション設定情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetConfigApplicationInfo(ConfigApplication info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // With eachInfo null, SetVpuInfo writes only the application settings and takes no
            // snapshot; no admin-mode check is made here.
            return this.SetVpuInfo(null, info);
        }

        /// <summary>
        /// サーバアドレスを設定する
        /// </summary>
        /// <param name="ipAddress">
        /// IPアドレスと末尾オクテットをカンマ","で繋げた文字列
        /// </param>
        /// <returns>設定結果</returns>
        public override ResultCode SetServerAddr(string ipAddress)
        {
            string[] tmp;

            try
            {
                tmp = ipAddress.Split(',');

                VPUSetting protocolAddrSetting = new VPUSetting();

                protocolAddrSetting.ServerSettings = new ServerSettingsSetting();
                protocolAddrSetting.ServerSettings.BES = new BESSetting();
                protocolAddrSetting.ServerSettings.BES.IP = new BESIPSetting();
                protocolAddrSetting.ServerSettings.BES.IP[0] = new BESIPSetting.BESIPValue();

                // The address range goes into the backend server entry with Id 1.
                protocolAddrSetting.ServerSettings.BES.IP[0].Id.Value = 1;
                protocolAddrSetting.ServerSettings.BES.IP[0].START.SetValue(tmp[0]);
                protocolAddrSetting.ServerSettings.BES.IP[0].END.SetValue(tmp[1]);

                string xml = DataOperation.GetXML(protocolAddrSetting);
                if (string.IsNullOrEmpty(xml))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                    return ResultCode.FailedSetting;
                }

                // Sent directly with CASetXML rather than through SetVpuInfo, so
                // lastVpuSettingDataDict keeps whatever it held before.
                return ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);
            }
            catch
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }
        }

        /// <summary>
        /// サーバアドレスを取得する
        /// </summary>
        /// <param name="ipAddress">
        /// IPアドレスと末尾オクテットをカンマ","で繋げた文字列
        /// </param>
        /// <returns>設定結果</returns>
        public override ResultCode GetServerAddr(out string ipAddress)
        {
            ipAddress = null;
            VPUSettingData vpuData = new VPUSettingData();

            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            try
            {
                string start = vpuData.ConfigApplication.ServerIPAddress;
                string[] end = vpuData.ConfigApplication.ServerIPAddressTo.Split('.');
                ipAddress = start + "," + end[3];
            }
            catch
            {
                ipAddress = string.Empty;
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// 蓄積サーバーアドレスのポーリング間隔を設定する
        /// </summary>
        /// <param name="pollInterval">ポーリング間隔（単位：秒）</param>
        /// <param name="pollEnabled">ポーリング機能有効/無効</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetPollInterval(int pollInterval, bool pollEnabled)
        {
            //VPUの設定値はmsec
            pollInterval = pollInterval * 1000;

            // The interval is given in seconds and the VPU stores milliseconds, so 60 becomes
            // 60000; the same value is set for upload LAN and wireless LAN, and polling is
            // switched ON or OFF.
            try
            {
                VPUSetting pollIntervalSetting = new VPUSetting();

                pollIntervalSetting.ProtocolSettings = new ProtocolSettingsSetting();
                pollIntervalSetting.ProtocolSettings.BEScan = new BEScanSetting();
                pollIntervalSetting.ProtocolSettings.BEScan.BEScanPeriod = new BEScanPeriodSetting();
                pollIntervalSetting.ProtocolSettings.BEScan.BEScanPeriod.UploadLAN.SetValue(pollInterval.ToString());
                pollIntervalSetting.ProtocolSettings.BEScan.BEScanPeriod.WirelessLAN.SetValue(pollInterval.ToString());
                pollIntervalSetting.ProtocolSettings.BEScan.Sw.SetValue(pollEnabled ? "ON" : "OFF");

                string xml = DataOperation.GetXML(pollIntervalSetting);
                if (string.IsNullOrEmpty(xml))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                    return ResultCode.FailedSetting;
                }

                // Sent directly with CASetXML, so the GetVpuInfo cache is not cleared.
                return ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);
            }
            catch
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }
        }

        /// <summary>
        /// 蓄積サーバーアドレスのポーリング間隔を取得する
        /// </summary>
        /// <param name="pollInterval">ポーリング間隔（単位：秒）</param>
        /// <param name="pollServerIsEnabled">ポーリング機能有効/無効</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetPollInterval(out int pollInterval, out bool pollServerIsEnabled)
        {
            // The defaults of 5 and true are what the caller gets only if the VPU read fails.
            pollInterval = 5;
            pollServerIsEnabled = true;
            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // Both values come from the application settings inside the data GetVpuInfo returned.
            pollInterval = vpuData.ConfigApplication.PollServerInterval;
            pollServerIsEnabled = vpuData.ConfigApplication.PollServerIsEnabled;

            return ResultCode.Success;
        }

        /// <summary>
        /// 予約コード情報登録
        /// </summary>
        /// <param name="info">予約コード情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            // Like most setters in this class: null input is rejected, then admin mode is
            // required, then the object is written through SetVpuInfo.
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 予約コード情報取得
        /// </summary>
        /// <param name="info">予約コード情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();

            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.ProgramedRecordInfo;
            return ResultCode.Success;
        }

        /// <summary>
        /// GPO情報登録
        /// </summary>
        /// <param name="info">GPO情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetGPOInfo(GPOInfo info)
        {
            // Null and non-admin requests are refused before anything is sent.
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// GPO情報取得
        /// </summary>
        /// <param name="info">GPO情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetGPOInfo(out GPOInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Reads GPO data from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.GPOInfo;
            return ResultCode.Success;
        }

        /// <summary>
        /// サービス情報取得
        /// </summary>
        /// <param name="info">サービス情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetServiceInfo(out ServiceInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Service data comes from the same full settings read as the other getters.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.ServiceInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// カメラファームウエア情報取得
        /// </summary>
        /// <param name="camInfo">カメラファームウエア情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetCameraFirmInfo(out CameraFirmDetailInfo[] camInfo)
        {
            // The array created here is replaced, because CCGetVerupInfo takes it as an out
            // parameter and must assign it.
            camInfo = new CameraFirmDetailInfo[5];
            for (int i = 0; i < camInfo.Length; i++) camInfo[i] = new CameraFirmDetailInfo();
            return ((Request_V25)vpuControl.RequestCommand).CCGetVerupInfo(out camInfo);
        }

        /// <summary>
        /// システム情報取得
        /// </summary>
        /// <param name="info">システム情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetSystemInfo(out SystemInfo info)
        {
            // The base class reads the common system information; this method then adds network
            // and camera details.
            ResultCode ret = base.GetSystemInfo(out info);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // The result must be a SystemInfoVer25; any other type is reported as FailedGetConfig.
            SystemInfoVer25 wSysInfo = info as SystemInfoVer25;
            if (null == wSysInfo)
            {
                ICVApplication.AppLogger.Error("Invalid Operation.");
                return ResultCode.FailedGetConfig;
            }

            string[] resNetwork;
            string[] resWireless;
            // Network details come from the same command as the public GetNetworkInfo, without its
            // length checks.
            ret = ((Notify_V25)vpuControl.NotifyCommand).NWGetNetworkInfo(out resNetwork, out resWireless);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // Fixed positions in the reply: entries 0 and 1 hold the upload LAN MAC and IP, 8 and
            // 9 the wireless LAN MAC and IP, and the wireless reply's entries 0 to 2 the access
            // point MAC, channel and SSID.
            wSysInfo.UploadLanMacaddress = resNetwork[0];
            wSysInfo.UploadLanIpaddress = resNetwork[1];

            wSysInfo.WirelessLanMacaddress = resNetwork[8];
            wSysInfo.WirelessLanIpaddress = resNetwork[9];

            wSysInfo.AccessPointInfo.MacAddress = resWireless[0];
            wSysInfo.AccessPointInfo.Channel = resWireless[1];
            wSysInfo.AccessPointInfo.SSID = resWireless[2];

            // Camera firmware details are filled only when IsVpuSportCAMupdate accepts the system
            // info; otherwise every camera entry is cleared.
            if (vpuControl.IsVpuSportCAMupdate(info))
            {
                // アナグラ（SportCAM版）
                camInfo = new CameraFirmDetailInfo[5];
                // The field array created here is replaced by GetCameraFirmInfo through its out
                // parameter.
                for (int i = 0; i < camInfo.Length; i++) camInfo[i] = new CameraFirmDetailInfo();
                ret = GetCameraFirmInfo(out camInfo);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }
                // Copies one entry per CameraHardwareInfo slot, so the firmware reply must have at
                // least that many entries.
                for (int i = 0; i < wSysInfo.CameraHardwareInfo.Length; i++)
                {
                    wSysInfo.CameraHardwareInfo[i].port = camInfo[i].port;
                    wSysInfo.CameraHardwareInfo[i].cameraModel = camInfo[i].cameraModel;
                    wSysInfo.CameraHardwareInfo[i].fw1Version = camInfo[i].fw1Version;
                    wSysInfo.CameraHardwareInfo[i].fw2Version = camInfo[i].fw2Version;
                    wSysInfo.CameraHardwareInfo[i].fw1Filename = camInfo[i].fw1Filename;
                    wSysInfo.CameraHardwareInfo[i].fw2Filename = camInfo[i].fw2Filename;
                }
            }
            else
            {
                // ver2.50以前のアナグラ（MCVB1版）カメラハードウェア設定数分0クリア
                for (int i = 0; i < wSysInfo.CameraHardwareInfo.Length; i++)
                {
                    // Every camera slot is reset to port 0 and empty strings, so no stale values
                    // remain.
                    wSysInfo.CameraHardwareInfo[i].port = 0;
                    wSysInfo.CameraHardwareInfo[i].cameraModel = "";
                    wSysInfo.CameraHardwareInfo[i].fw1Version = "";
                    wSysInfo.CameraHardwareInfo[i].fw2Version = "";
                    wSysInfo.CameraHardwareInfo[i].fw1Filename = "";
                    wSysInfo.CameraHardwareInfo[i].fw2Filename = "";
                }
            }

            // The same object, now filled in, is handed back through info.
            info = wSysInfo;

            return ret;
        }

        /// <summary>
        /// WLAN情報登録
        /// </summary>
        /// <param name="info">WLAN情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetWLANInfo(WLANInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // Names and keys are Blowfish-encoded on a clone before writing, so the caller's
            // WLANInfo keeps its plain values.
            object[] arr = WLANInfoBlowFishEncryption(info, "encode");
            return SetVpuInfo(arr, null);
        }

        /// <summary>
        /// WLAN情報取得
        /// </summary>
        /// <param name="info">WLAN情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetWLANInfo(out WLANInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.WLANInfo;

            // The cached VPU data keeps the encoded values; the caller receives a decoded clone.
            object[] arr = WLANInfoBlowFishEncryption(info, "decode");
            info = (WLANInfo)arr[0];

            return ResultCode.Success;
        }

        /// <summary>
        /// WLAN情報Blowfish暗号複合化
        /// </summary>
        /// <param name="info">WLAN情報</param>
        /// <param name="encType">暗号複合化:encode,decode</param>
        /// <returns>処理結果</returns>
        private static object[] WLANInfoBlowFishEncryption(WLANInfo info, string encType)
        {
            // Works on a copy made by Utility.CloneObject, so the input object is never changed;
            // the cast requires WLANInfoVer25 and throws otherwise.
            object[] arr = new object[1];
            arr[0] = Utility.CloneObject(info);
            WLANInfoVer25 info2 = (WLANInfoVer25)arr[0];
            BlowfishEncryption.VPUVER blowfishVersion = BlowfishEncryption.VPUVER.Ver25;
            string value = "";
            // Processes every station entry from 0 to MaxSetting - 1; empty or null SSIDs and
            // network IDs are left as they are.
            for (int i = 0; i < info2.MaxSetting; i++)
            {
                value = info2.GetSetting(i).SSID;
                if (!string.IsNullOrEmpty(value))
                {
                    // Any encType other than "encode" decodes, so an unexpected value is treated
                    // as "decode".
                    if (encType == "encode")
                    {
                        info2.GetSetting(i).SSID = BlowfishEncryption.EncodeBlowFish(blowfishVersion, value);
                    }
                    else
                    {
                        info2.GetSetting(i).SSID = BlowfishEncryption.DecodeBlowFish(blowfishVersion, value);
                    }
                }
                value = info2.GetSetting(i).NetworkID;
                if (!string.IsNullOrEmpty(value))
                {
                    if (encType == "encode")
                    {
                        info2.GetSetting(i).NetworkID = BlowfishEncryption.EncodeBlowFish(blowfishVersion, value);
                    }
                    else
                    {
                        info2.GetSetting(i).NetworkID = BlowfishEncryption.DecodeBlowFish(blowfishVersion, value);
                    }
                }
            }
            // The second-WLAN access point's SSID and PSK are processed only when IsSettedWLAN2 is
            // true.
            if (info2.IsSettedWLAN2)
            {
                value = info2.WLAN2APSettings.SSID;
                if (!string.IsNullOrEmpty(value))
                {
                    if (encType == "encode")
                    {
                        info2.WLAN2APSettings.SSID = BlowfishEncryption.EncodeBlowFish(blowfishVersion, value);
                    }
                    else
                    {
                        info2.WLAN2APSettings.SSID = BlowfishEncryption.DecodeBlowFish(blowfishVersion, value);
                    }
                }
                value = info2.WLAN2APSettings.PSK;
                if (!string.IsNullOrEmpty(value))
                {
                    if (encType == "encode")
                    {
                        info2.WLAN2APSettings.PSK = BlowfishEncryption.EncodeBlowFish(blowfishVersion, value);
                    }
                    else
                    {
                        info2.WLAN2APSettings.PSK = BlowfishEncryption.DecodeBlowFish(blowfishVersion, value);
                    }
                }
            }
            // The processed copy is returned as the only element of a new array, ready for
            // SetVpuInfo.
            arr[0] = info2;
            return arr;
        }

        /// <summary>
        /// カメラ設定登録
        /// </summary>
        /// <param name="info">カメラ設定</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetCameraInfo(CameraInfo info)
        {
            // Camera settings follow the usual null, admin-mode, SetVpuInfo sequence.
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// カメラ設定取得
        /// </summary>
        /// <param name="info">カメラ設定</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetCameraInfo(out CameraInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Camera data comes from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.CameraInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// GPS情報登録
        /// </summary>
        /// <param name="info">GPS情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetGPSInfo(GPSInfo info)
        {
            // The public overload always enforces admin mode.
            return SetGPSInfo(info, false);
        }

        public ResultCode SetGPSInfo(GPSInfo info, bool force)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // force lets internal callers write GPS settings outside admin mode; null input is
            // still rejected.
            if (!force && InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// GPS情報取得
        /// </summary>
        /// <param name="info">GPS情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetGPSInfo(out GPSInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // GPS data comes from the full settings read; GetGPSInfoForChangeMode reads only the
            // section it needs.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.GPSInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// SSD情報登録
        /// </summary>
        /// <param name="info">SSD情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetSSDInfo(SSDInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            // LID open and close notifications raised while the unit applies SSD settings are
            // suppressed.
            AddSkipLidNotify();

            // The receive timeout is raised to 30000 * 4 = 120000 ms before the write; the string
            // concatenation happens after the multiplication, giving "120000".
            inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", 30000 * 4 + "");
            // A new one-shot restore timer is created on each call and fires after 120000 ms.
            restoreReceiveTimeout = new System.Timers.Timer(30000 * 4);
            restoreReceiveTimeout.Elapsed += new ElapsedEventHandler(RestoreReceiveTimeout_Elapsed);
            restoreReceiveTimeout.Enabled = true;


            // The write itself goes through SetVpuInfo like the other setters.
            return this.SetVpuInfo(arr, null);
        }

        private void RestoreReceiveTimeout_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabling the timer makes it run only once.
            this.restoreReceiveTimeout.Enabled = false;
            // During a media format the timeout belongs to FullFormatMedia and
            // VSDoFormatASyncResult, so it is left untouched here.
            if (this.vpuControl.IsFormatting)
            {
                return;
            }
            // Puts the receive timeout back to the normal 30000 ms.
            inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", 30000 + "");
        }

        /// <summary>
        /// SSD情報取得
        /// </summary>
        /// <param name="info">SSD情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetSSDInfo(out SSDInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.SSDInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// Change mode時に必要な情報のみ取得
        /// </summary>
        /// <param name="info">gps情報</param>
        /// <returns>設定結果</returns>
        public ResultCode GetGPSInfoForChangeMode(out GPSInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Reads only the DeviceSettings section, one request instead of the full section loop,
            // and bypasses the GetVpuInfo cache.
            string targetTag = "<VPU><DeviceSettings>";
            string tmp = null;
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(targetTag, out tmp);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // A section that cannot be parsed is reported as FailedGetConfig.
            if (!convertCommand.ParseXML(ref vpuData, tmp))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }
            info = vpuData.GPSInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// デフォルト情報登録
        /// </summary>
        /// <param name="info">デフォルト情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetDefaultInfo(DefaultInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // The default settings must carry exactly four audio recording entries; any other
            // count is rejected before the mode check.
            if (info.AudioRec.Length != 4)
            {
                return ResultCode.InvalidArgument;
            }
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return SetVpuInfo(arr, null);
        }

        /// <summary>
        /// デフォルト情報取得
        /// </summary>
        /// <param name="info">デフォルト情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetDefaultInfo(out DefaultInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Default settings come from the cached or freshly read VPU data.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.DefaultInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// 映像配分情報登録
        /// </summary>
        /// <param name="info">映像配分情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetVideoAllocationInfo(VideoAllocationInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Video allocation writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 映像配分情報取得
        /// </summary>
        /// <param name="info">映像配分情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info)
        {
            info = null;

            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.VideoAllocationInfo;
            return ResultCode.Success;
        }

        /// <summary>
        /// 音声配分情報登録
        /// </summary>
        /// <param name="info">音声配分情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetAudioAllocationInfo(AudioAllocationInfo info)
        {
            // Unlike most setters, a null argument is also logged here.
            if (null == info)
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 音声配分情報取得
        /// </summary>
        /// <param name="info">音声配分情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info)
        {
            info = null;

            VPUSettingData vpuData = new VPUSettingData();
            // Audio allocation data goes through the version adjustment in _getVpuInfo when read
            // fresh.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.AudioAllocationInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// ネットワーク情報登録
        /// </summary>
        /// <param name="networkInfo">ネットワーク情報</param>
        /// <param name="wlanInfo">ワイヤレス情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetNetworkInfo(NetworkInfo networkInfo, WLANInfo wlanInfo)
        {
            // Network and wireless settings are sent together in one SetVpuInfo call; no
            // admin-mode check is made here.
            if (null == networkInfo || null == wlanInfo)
            {
                return ResultCode.InvalidArgument;
            }

            object[] arr = new object[2];
            arr[0] = networkInfo;
            arr[1] = wlanInfo;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// ネットワーク情報登録
        /// </summary>
        /// <param name="info">ネットワーク情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetNetworkInfo(NetworkInfo info)
        {
            // Writes network settings alone; no admin-mode check is made.
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// ネットワーク情報取得
        /// </summary>
        /// <param name="info">ネットワーク情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp)
        {
            info = null;
            // dhcp true returns the addresses the unit is actually using instead of the configured
            // ones.
            if (dhcp)
            {
                return getDhcpInfo(out info);
            }

            VPUSettingData vpuData = new VPUSettingData();
            // The configured addresses come from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.NetworkInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// DHCPから取得した情報取得
        /// </summary>
        /// <param name="info">ネットワーク情報</param>
        /// <returns>取得結果</returns>
        private ResultCode getDhcpInfo(out NetworkInfo info)
        {
            // Builds the reply from the live network information and always returns a
            // NetworkInfoVer25.
            info = new NetworkInfoVer25();

            NetworkInfoVer25 HardInfo;
            ResultCode ret = ((Notify_V25)vpuControl.NotifyCommand).NWGetNetworkInfo(out HardInfo);
            if (ResultCode.Success != ret || null == HardInfo)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // On units for which IsVpuVer30_30 holds, port 3's address, mask and gateway are taken
            // from the extra network information instead.
            if (vpuControl.IsVpuVer30_30())
            {
                NetworkInfoVer25 HardExInfo;
                ResultCode extetnRet = ((Notify_V25)vpuControl.NotifyCommand).NWGetNetworkExtraInfo(out HardExInfo);
                if (ResultCode.Success != extetnRet || null == HardExInfo)
                {
                    ICVApplication.AppLogger.Error(extetnRet.ToString());
                    return extetnRet;
                }

                HardInfo.GetPortInfo(3).IPAddress = HardExInfo.GetPortInfo(3).IPAddress;
                HardInfo.GetPortInfo(3).SubnetMask = HardExInfo.GetPortInfo(3).SubnetMask;
                HardInfo.GetPortInfo(3).DefaultGateway = HardExInfo.GetPortInfo(3).DefaultGateway;
            }

            // Copies every port from the live information into the result.
            for (int i = 0; i < HardInfo.MaxPort; i++)
            {
                info.SetPortInfo(i, HardInfo.GetPortInfo(i));
            }
            if (vpuControl.IsVpu4000())
            {
                // On VPU4000 units an empty UHD port address is replaced by the DOWNLOAD port
                // information, so the UHD entry always holds an address.
                if (string.Empty == HardInfo.GetPortInfo((int)Consts.NETWORK_INDEX.UHD).IPAddress)
                {
                    // 2019.10.19    for VPU2.51以降で、MD接続前にgetCameraInfoをすると、例外になってしまうので、対策。
                    info.SetPortInfo((int)Consts.NETWORK_INDEX.UHD, HardInfo.GetPortInfo((int)Consts.NETWORK_INDEX.DOWNLOAD));
                }

                // An empty PDLAN client address is likewise filled from the DOWNLOAD port's
                // address, mask and gateway; otherwise the live client address is kept.
                if (string.Empty == HardInfo.PDLAN.ClientAddr.IPAddress)
                {
                    // 2019.10.19     for VPU2.00以後、初期値が入っていない場合あり。
                    ((NetworkInfoVer25)info).PDLAN.ClientAddr.IPAddress = HardInfo.GetPortInfo((int)Consts.NETWORK_INDEX.DOWNLOAD).IPAddress;
                    ((NetworkInfoVer25)info).PDLAN.ClientAddr.SubnetMask = HardInfo.GetPortInfo((int)Consts.NETWORK_INDEX.DOWNLOAD).SubnetMask;
                    ((NetworkInfoVer25)info).PDLAN.ClientAddr.DefaultGateway = HardInfo.GetPortInfo((int)Consts.NETWORK_INDEX.DOWNLOAD).DefaultGateway;
                }
                else
                {
                    ((NetworkInfoVer25)info).PDLAN.ClientAddr = HardInfo.PDLAN.ClientAddr;
                }
            }

            return ret;
        }

        /// <summary>
        /// PC設定情報登録
        /// </summary>
        /// <param name="info">PC設定情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetPCSetInfo(PCSetInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// PC設定情報取得
        /// </summary>
        /// <param name="info">PC設定情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetPCSetInfo(out PCSetInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.PCSetInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// 時刻情報登録
        /// </summary>
        /// <param name="info">時刻情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetTimeInfo(TimeInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // The time zone list must exist and hold at most 20 entries.
            if (null == info.TimeZoneList || 20 < info.TimeZoneList.Length)
            {
                return ResultCode.InvalidArgument;
            }

            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            ResultCode ret = SetVpuInfo(arr, null);
            if (ResultCode.Success == ret)
            {
                // The VPU control's own time information is updated only after the unit accepted
                // the change.
                vpuControl.SetTimeInfo(info);
            }

            return ret;
        }

        /// <summary>
        /// 時刻情報取得
        /// </summary>
        /// <param name="info">時刻情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetTimeInfo(out TimeInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Time settings come from the full settings read; GetTimeInfoForChangeMode reads only
            // TimeSettings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.TimeInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// 時刻情報取得(モード移行用)
        /// </summary>
        /// <param name="info">時刻情報</param>
        /// <returns>設定結果</returns>
        public ResultCode GetTimeInfoForChangeMode(out TimeInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Reads only the TimeSettings section and bypasses the GetVpuInfo cache.
            string targetTag = "<VPU><TimeSettings>";
            string tmp = null;
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(targetTag, out tmp);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            // A section that cannot be parsed is reported as FailedGetConfig.
            if (!convertCommand.ParseXML(ref vpuData, tmp))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }
            info = vpuData.TimeInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// 有効キー登録
        /// </summary>
        /// <param name="info">認証キー情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetRecordInfo(RecordInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Recording settings writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 有効キー取得
        /// </summary>
        /// <param name="info">認証キー</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetRecordInfo(out RecordInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.RecordInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// GPI情報登録
        /// </summary>
        /// <param name="info">GPI情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetGPIInfo(GPIInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // GPI settings are written without an admin-mode check, unlike most setters here.
            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// GPI情報取得
        /// </summary>
        /// <param name="info">GPI情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetGPIInfo(out GPIInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // GPI data comes from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.GPIInfo;

            return ResultCode.Success;
        }

        public ResultCode GetGPSInfoForStreaming(out GPSInfo info)
        {
            info = null;
            // Once vpuSettingData_v25 is set, this and the other *ForStreaming getters return from
            // it without contacting the VPU.
            if (null != vpuSettingData_v25)
            {
                info = vpuSettingData_v25.GPSInfo;
                return ResultCode.Success;
            }

            VPUSettingData vpuData = new VPUSettingData();
            // The first call reads all sections through GetVpuInfoForStreaming, which also fills
            // vpuSettingData_v25.
            ResultCode ret = GetVpuInfoForStreaming(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.GPSInfo;

            return ResultCode.Success;
        }

        public ResultCode GetTimeInfoForStreaming(out TimeInfo info)
        {
            info = null;
            // Same snapshot rule as GetGPSInfoForStreaming.
            if (null != vpuSettingData_v25)
            {
                info = vpuSettingData_v25.TimeInfo;
                return ResultCode.Success;
            }

            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfoForStreaming(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.TimeInfo;

            return ResultCode.Success;
        }

        public ResultCode GetRadarGunInfoForStreaming(out RadarGunInfo info)
        {
            info = null;
            // Same snapshot rule as GetGPSInfoForStreaming.
            if (null != vpuSettingData_v25)
            {
                info = vpuSettingData_v25.RadarGunInfo;
                return ResultCode.Success;
            }

            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfoForStreaming(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.RadarGunInfo;

            return ResultCode.Success;
        }

        public ResultCode GetOfficerInfoForStreaming(out OfficerInfo info)
        {
            info = null;
            // Same snapshot rule as GetGPSInfoForStreaming.
            if (null != vpuSettingData_v25)
            {
                info = vpuSettingData_v25.OfficerInfo;
                return ResultCode.Success;
            }

            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfoForStreaming(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.OfficerInfo;

            return ResultCode.Success;
        }

        public ResultCode GetGPIInfoForStreaming(out GPIInfo info)
        {
            info = null;
            // Same snapshot rule as GetGPSInfoForStreaming.
            if (null != vpuSettingData_v25)
            {
                info = vpuSettingData_v25.GPIInfo;
                return ResultCode.Success;
            }

            VPUSettingData vpuData = new VPUSettingData();
            ResultCode ret = GetVpuInfoForStreaming(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            info = vpuData.GPIInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// アプリケーション設定以外のVPU設定取得
        /// </summary>
        /// <returns>VPU設定</returns>
        private ResultCode GetVpuInfoForStreaming(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag)
        {
            // Unlike _getVpuInfo, this read has only the VPU4000 gate for UEMS2Settings, no
            // Backend or version gates, and does not call SetVpuVersionForDataOperation.
            string tmp = null;
            ResultCode ret = ResultCode.Success;
            vpuData = new VPUSettingData();

            if (vpuGetFlag)
            {
                if (null != vpuSettingData_v25)
                {
                    // The cached object itself is returned, so every streaming caller shares the
                    // same instance.
                    vpuData = vpuSettingData_v25;
                }
                else
                {
                    for (int i = 0; i < vpuTagTable.Length; i++)
                    {
                        if (this.vpuControl.IsVpu4000() == false && vpuTagTable[i].Equals("<VPU><UEMS2Settings>"))
                        {
                            continue;
                        }
                        ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(vpuTagTable[i], out tmp);
                        if (ResultCode.Success != ret)
                        {
                            ICVApplication.AppLogger.Error(ret.ToString());
                            return ret;
                        }
                        if (!convertCommand.ParseXML(ref vpuData, tmp))
                        {
                            return ResultCode.FatalError;
                        }
                        else
                        {
                            // The snapshot field is assigned after each successful parse.
                            vpuSettingData_v25 = vpuData;
                        }
                    }
                }
            }

            // Application settings are fetched only when feGetFlag is set; the *ForStreaming
            // getters pass false.
            if (feGetFlag)
            {
                ConfigApplication configApplication;
                ret = GetApplicationSettings(out configApplication);
                vpuData.ConfigApplication = configApplication;
                return ret;
            }

            return ResultCode.Success;
        }

        #endregion

        /// <summary>
        /// OSD情報登録
        /// </summary>
        /// <param name="info">OSD情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetOSDInfo(OSDInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // OSD writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// OSD情報取得
        /// </summary>
        /// <param name="info">OSD情報</param>
        /// <returns>情報</returns>
        public override ResultCode GetOSDInfo(out OSDInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // OSD data comes from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.OSDInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// ガン情報登録
        /// </summary>
        /// <param name="info">ガン情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetRadarGunInfo(RadarGunInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Radar gun writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// ガン情報取得
        /// </summary>
        /// <param name="info">ガン情報</param>
        /// <returns>情報</returns>
        public override ResultCode GetRadarGunInfo(out RadarGunInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.RadarGunInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// Gun接続アプリケーションを登録する
        /// </summary>
        /// <param name="srcFilePath">アプリケーションファイルのパス配列</param>
        /// <returns>実行結果</returns>
        public override ResultCode RegisterRadarGun(string[] srcFilePath)
        {
            // Uses the library count limit ConstDefine.RadarGunLibraryMaxCount_V25.
            return this.RegisterRadarGun(srcFilePath, ConstDefine.RadarGunLibraryMaxCount_V25);
        }

        /// <summary>
        /// 警察官情報登録
        /// </summary>
        /// <param name="info">警察官情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetOfficerInfo(OfficerInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            object[] arr = new object[1];
            arr[0] = info;

            // Officer settings are written without an admin-mode check.
            ResultCode ret = this.SetVpuInfo(arr, null);
            // The backend is told the new officer information only after the VPU accepted it, and
            // only when a backend connection exists.
            if (ResultCode.Success == ret && this.vpuControl.BEComm != null)
            {
                this.vpuControl.BEComm.SetOfficerInfo(info);
            }
            return ret;
        }

        /// <summary>
        /// 警察官情報取得
        /// </summary>
        /// <param name="info">警察官情報</param>
        /// <returns>情報</returns>
        public override ResultCode GetOfficerInfo(out OfficerInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Officer data comes from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.OfficerInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// 警察官情報一覧を取得する
        /// </summary>
        /// <param name="nameList">警察官情報一覧</param>
        /// <returns>リストデータ</returns>
        public override ResultCode GetOfficerList(out OfficerNameList nameList)
        {
            // Reads the USER01 list up to ConstDefine.OfficerMaxCount entries.
            return GetUserList(FileType.USER01, ConstDefine.OfficerMaxCount, out nameList);
        }

        /// <summary>
        /// 警察官情報登録
        /// </summary>
        /// <param name="srcFilePath">インポート元リストのフルパス</param>
        /// <param name="errMsg">エラー出力</param>
        /// <returns>成功／失敗</returns>
        public override ResultCode RegisterOfficer(string srcFilePath, out string errMsg)
        {
            // Registers with the default officer limit; the backend's user list version is then
            // cleared whatever the result.
            ResultCode ret = RegisterOfficer(srcFilePath, out errMsg, ConstDefine.OfficerMaxCount);
            vpuControl.BEComm.UserListVersion = string.Empty;
            return ret;
        }

        /// <summary>
        /// 警察官リストファイル反映
        /// VPUへ反映処理を行う
        /// </summary>
        /// <returns>反映結果</returns>
        protected override ResultCode RegisterOfficerFile(string path)
        {
            // Officer lists are uploaded as USER01, so SetListFile AES-encrypts them and adds the
            // content hash.
            return this.SetListFile(path, AppliName.FE, FileType.USER01, true);
        }

        /// <summary>
        /// 警察官リストの動的更新処理を行う
        /// </summary>
        /// <param name="forceIdle">強制的にIDLE状態に戻すか？</param>
        /// <returns>取り込み結果</returns>
        public override ResultCode LoadOfficerList(bool isDynamicUpdate, bool forceIdle)
        {
            // Does nothing and reports success.
            return ResultCode.Success;
        }

        /// <summary>
        /// 時刻同期
        /// </summary>
        /// <param name="ajustTimeZone">タイムゾーンも合わせるか</param>
        /// <returns>実行結果</returns>
        public override ResultCode SynchronizeTime(bool ajustTimeZone)
        {
            if (!ajustTimeZone)
            {
                // Without zone adjustment only the clock is set, in UTC, formatted as month, day,
                // hour, minute, two-digit year, a dot and seconds.
                return ((Notify_V25)vpuControl.NotifyCommand).SGSetSysDate(DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
            }

            // With zone adjustment the VPU's zone is aligned first; a failure there stops before
            // the clock is set.
            ResultCode ret = SynchronizeTimeSub();
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            return ((Notify_V25)vpuControl.NotifyCommand).SGSetSysDate(DateTime.UtcNow.ToString("MMddHHmmyy.ss"));
        }

        /// <summary>
        /// VPUのタイムゾーンを当該FEのタイムゾーンに合わせる
        /// (一覧のうち、標準時の時差と夏時間の有無が当該FEと一致する最初のもの)
        /// </summary>
        /// <returns>実行結果</returns>
        private ResultCode SynchronizeTimeSub()
        {
            TimeInfo info;
            // Reads the unit's zone list and current zone through the full settings read.
            ResultCode ret = GetTimeInfo(out info);
            if (ResultCode.Success != ret)
            {
                return ret;
            }

            TimeZoneInfo local = TimeZoneInfo.Local;
            // The first zone whose base UTC offset and daylight saving support match this PC's
            // local zone is used; list order decides between equal candidates.
            foreach (var zone in info.TimeZoneList)
            {
                TimeZoneInfo tz = TimeZoneInfoEx.ConvertTimeZone(zone.TimeDifference);
                if (tz != null && tz.BaseUtcOffset == local.BaseUtcOffset && tz.SupportsDaylightSavingTime == local.SupportsDaylightSavingTime)
                {
                    // If that zone is already current nothing is written.
                    if (info.CurrentTimeZone != null && info.CurrentTimeZone.TimeDifference == zone.TimeDifference)
                    {
                        return ResultCode.Success;
                    }
                    info.CurrentTimeZone = zone;
                    // SetTimeInfo requires admin mode, so outside it alignment returns
                    // FailedForNoAdminMode.
                    return SetTimeInfo(info);
                }
            }
            // No matching zone is logged with the local zone id and reported as FailedSetting.
            ICVApplication.AppLogger.Error(local.Id);
            return ResultCode.FailedSetting;
        }

        /// <summary>
        /// 認証キー情報セット
        /// </summary>
        /// <param name="fieldstate">項目状態</param>
        /// <param name="fielddefault">項目既定値</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetFiveFieldsCoded(string[] fieldstate, string[] fielddefault)
        {
            // Both arrays must hold at least five entries; shorter arrays throw
            // IndexOutOfRangeException from the loop below.
            if (null == fieldstate || null == fielddefault)
            {
                return ResultCode.InvalidArgument;
            }

            FiveFieldCodeInfo info = new FiveFieldCodeInfo();
            for (int i = 0; i < 5; i++)
            {
                info.SetFieldState(i, fieldstate[i]);
                info.SetFieldDefault(i, fielddefault[i]);
            }

            object[] arr = new object[1];
            arr[0] = info;

            // States and defaults are written as one VPU section first.
            ResultCode ret = this.SetVpuInfo(arr, null);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // Protected or invisible defaults are then pushed as login values; that call's result
            // is not returned.
            setFieldLoginInfo(info);

            return ret;
        }

        private ResultCode setFieldLoginInfo(FiveFieldCodeInfo info)
        {
            Dictionary<int, string> setValue;
            // setValue receives, per field index, the default value that was sent.
            var loginInfo = createFieldLoginInfo(info, out setValue);
            // No protected or invisible field means nothing to send, which is success.
            if (null == loginInfo) return ResultCode.Success;

            var xml = DataOperation.GetXML(loginInfo);
            if (string.IsNullOrEmpty(xml))
            {
                ICVApplication.AppLogger.Error("Failed to Get XML");
                return ResultCode.FailedSetting;
            }

            // Written directly with CASetXML, not through SetVpuInfo.
            var ret = ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);

            if (ResultCode.Success == ret && this.vpuControl.BEComm != null)
            {
                // After a successful write each sent default is forwarded to the backend field by
                // field, according to its field index.
                foreach (var key in setValue.Keys)
                {
                    switch (key)
                    {
                        case (int)Consts.FIVE_FIELD_INDEX.CLASSIFY1:
                            this.vpuControl.BEComm.SetAgencyInfo(setValue[key]);
                            break;
                        case (int)Consts.FIVE_FIELD_INDEX.CLASSIFY2:
                            this.vpuControl.BEComm.SetUnitInfo(setValue[key]);
                            break;
                        case (int)Consts.FIVE_FIELD_INDEX.CLASSIFY3:
                            this.vpuControl.BEComm.SetShiftInfo(setValue[key], null, null);
                            break;
                        case (int)Consts.FIVE_FIELD_INDEX.CLASSIFY4:
                            this.vpuControl.BEComm.SetAreaInfo(setValue[key]);
                            break;
                        case (int)Consts.FIVE_FIELD_INDEX.CLASSIFY5:
                            this.vpuControl.BEComm.SetSourceInfo(setValue[key]);
                            break;
                    }
                }
            }

            return ret;
        }

        private Mk25VpuSettingLibrary.LoginInfoSetting createFieldLoginInfo(FiveFieldCodeInfo info, out Dictionary<int, string> setValue)
        {
            // Collects only fields marked PROTECTED or INVISIBLE, ignoring case, as login entries
            // with their defaults.
            setValue = new Dictionary<int, string>();
            var loginInfo = new Mk25VpuSettingLibrary.LoginInfoSetting();
            loginInfo.Login = new Mk25VpuSettingLibrary.LoginSetting();
            loginInfo.Login.Field = new Mk25VpuSettingLibrary.FieldSetting();

            int cnt = 0;
            // Runs from CLASSIFY1's value up to index 4.
            for (int i = (int)Consts.FIVE_FIELD_INDEX.CLASSIFY1; i < 5; i++)
            {
                string state = info.GetFieldState(i);
                if (!string.IsNullOrEmpty(state))
                {
                    state = state.ToUpper();
                    if (state.Equals("PROTECTED") || state.Equals("INVISIBLE"))
                    {
                        // Entries are packed densely with their own 1-based Id: states
                        // {UNSPECIFIED, PROTECTED, INVISIBLE, "", UNSPECIFIED} give Field[0] with
                        // Id "2" and Field[1] with Id "3", and setValue keys 1 and 2.
                        loginInfo.Login.Field[cnt] = new FieldSetting.FieldValue();
                        loginInfo.Login.Field[cnt].Id.SetValue((i + 1).ToString());
                        loginInfo.Login.Field[cnt].Value.SetValue(info.GetFieldDefault(i));
                        setValue.Add(i, info.GetFieldDefault(i));
                        cnt++;
                    }
                }
            }

            // No qualifying field returns null, which setFieldLoginInfo reads as "nothing to
            // send".
            if (cnt == 0)
                loginInfo = null;

            return loginInfo;
        }

        /// <summary>
        /// 認証キー情報取得
        /// </summary>
        /// <param name="fieldstate">項目状態</param>
        /// <param name="fielddefault">項目既定値</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetFiveFieldsCoded(out string[] fieldstate, out string[] fielddefault)
        {
            // The "UNSPECIFIED" and empty defaults are what the caller receives only when the read
            // fails.
            fieldstate = new string[] { "UNSPECIFIED", "UNSPECIFIED", "UNSPECIFIED", "UNSPECIFIED", "UNSPECIFIED" };
            fielddefault = new string[] { "", "", "", "", "" };

            VPUSettingData vpuData = new VPUSettingData();

            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // On success both arrays come straight from the parsed VPU data.
            fieldstate = vpuData.FieldAttribute;
            fielddefault = vpuData.FieldDefault;

            return ResultCode.Success;
        }
        /// <summary>
        /// VPUのCH状態取得
        /// </summary>
        /// <param name="on_off">全チャネルのビデオ入力OnOff状態</param>
        /// <returns>実行結果</returns>
        public override ResultCode DetectVideoChannel(out SwitchValue[] on_off)
        {
            on_off = null;
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            string[] res;
            // Needs admin mode, then asks the VPU which inputs currently carry a signal.
            ResultCode ret = vpuControl.RequestCommand.UICheckVideoInPC(out res);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // The reply must hold exactly six entries; any other length is a FatalError.
            if (6 != res.Length)
            {
                ICVApplication.AppLogger.Error(res.Length.ToString());
                return ResultCode.FatalError;
            }
            // on_off[0]にはトリガ入力のOn, Off。on_off[1]～[5]にはビデオ入力のOn, Off。
            on_off = new SwitchValue[res.Length - 1];
            for (int i = 0; i < res.Length - 1; i++)
            {
                // Each VPU string is converted into its SwitchValue, shifted down one slot.
                Utility.VPUStringToEnum<SwitchValue>(res[i + 1], ref on_off[i]);
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// VPU内の全ファイル削除
        /// </summary>
        /// <returns>実行結果</returns>
        public override ResultCode DeleteAllFiles()
        {
            // Does nothing and reports success.
            return ResultCode.Success;
        }

        /// <summary>
        /// 工場出荷設定
        /// </summary>
        /// <returns>実行結果</returns>
        public override ResultCode FactoryDefault()
        {
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            // The FactoryDefault status covers only the clear command and is cleared even if the
            // command fails.
            VpuControl.vpuStatus.SetMode(VPUStatus.Status.FactoryDefault);
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAClrConf(null);
            VpuControl.vpuStatus.ClearMode(VPUStatus.Status.FactoryDefault);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // A successful reset is followed by powering the unit off; the power-off result is
            // returned.
            return vpuControl.NotifyCommand.SGPowerOff();
        }

        /// <summary>
        /// ネットワーク情報一括取得
        /// </summary>
        /// <returns>実行結果</returns>
        public ResultCode GetNetworkInfo(out string[] resNetwork, out string[] resWireless)
        {
            resNetwork = null;
            resWireless = null;

            ResultCode ret = ((Notify_V25)vpuControl.NotifyCommand).NWGetNetworkInfo(out resNetwork, out resWireless);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // The network reply must have 12 or 16 entries and the wireless reply 5; anything else
            // is a FatalError.
            if (null == resNetwork || (12 != resNetwork.Length && 16 != resNetwork.Length))
            {
                ICVApplication.AppLogger.Error(null == resNetwork ? "null" : resNetwork.Length.ToString());
                return ResultCode.FatalError;
            }

            if (null == resWireless || 5 != resWireless.Length)
            {
                ICVApplication.AppLogger.Error(null == resWireless ? "null" : resWireless.Length.ToString());
                return ResultCode.FatalError;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 設定情報取得
        /// </summary>
        /// <param name="tag">設定タグ（R-Speed等）</param>
        /// <param name="configValue">設定値</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetConfig(string tag, ref int[] configValue)
        {
            // Only the "R-Speed" tag is handled; other tags return Success with configValue
            // untouched.
            if ("R-Speed" == tag) return getRadarGunSpeed(ref configValue);
            return ResultCode.Success;
        }

        /// <summary>
        /// 設定情報取得
        /// </summary>
        /// <param name="tag">設定タグ（ErrorLog等）</param>
        /// <param name="configValue">設定値</param>
        /// <returns>設定結果</returns>
        public override ResultCode GetConfig(string tag, ref string[] configValue)
        {
            // Only the "ErrorLog" tag is handled; other tags return Success with configValue
            // untouched.
            if ("ErrorLog" == tag) return getErrorLog(ref configValue);
            return ResultCode.Success;
        }

        /// <summary>
        /// 設定情報セット
        /// </summary>
        /// <param name="tag">設定タグ（R-Speed等）</param>
        /// <param name="configValue">設定値</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetConfig(string tag, params int[] configValue)
        {
            // Only "R-Speed" is written; any other tag is ignored and reported as success.
            if ("R-Speed" == tag) return setRadarGunSpeed(configValue);
            return ResultCode.Success;
        }

        /// <summary>
        /// 表示速度値(スピード閾値)を取得する
        /// </summary>
        /// <param name="speed">表示速度値</param>
        /// <returns>実行結果</returns>
        private ResultCode getRadarGunSpeed(ref int[] speed)
        {
            // Reads only the speed trigger section and bypasses the GetVpuInfo cache.
            string targetTag = "<VPU><SpeedTriggerSettings>";
            string tmp = null;
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(targetTag, out tmp);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            // A section that does not parse into SpeedTriggerSettingsSetting is reported as
            // FailedGetConfig.
            SpeedTriggerSettingsSetting sTrigger = DataOperation.ParseXML(tmp) as SpeedTriggerSettingsSetting;

            if (null == sTrigger)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }
            try
            {
                // Scans the first five trigger entries: the one with Id 1 fills speed[1] and the
                // one with Id 2 fills speed[0], with a missing limit read as 0. A short array or a
                // failing indexer is reported as FailedGetConfig.
                for (int i = 0; i < 5; i++)
                {
                    int UPONE = 1;
                    if (UPONE == sTrigger[i].Id.Value)
                        speed[1] = sTrigger[i].LimitSpeed.Value ?? 0;
                    else
                    {
                        int DWONE = 2;
                        if (DWONE == sTrigger[i].Id.Value)
                            speed[0] = sTrigger[i].LimitSpeed.Value ?? 0;
                    }
                }
            }
            catch
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 表示速度値(スピード閾値)を設定する
        /// </summary>
        /// <param name="speed">表示速度値</param>
        /// <returns>実行結果</returns>
        private ResultCode setRadarGunSpeed(int[] speed)
        {
            // Writes the reverse of getRadarGunSpeed: speed[1] goes to Id 1 and speed[0] to Id 2,
            // so values read by GetConfig can be passed straight back.
            VPUSetting sTrigger = new VPUSetting();

            sTrigger.SpeedTriggerSettings = new SpeedTriggerSettingsSetting();

            sTrigger.SpeedTriggerSettings[0] = new STriggerSetting();
            sTrigger.SpeedTriggerSettings[0].Id.Value = 1;
            sTrigger.SpeedTriggerSettings[0].LimitSpeed.Value = speed[1];

            sTrigger.SpeedTriggerSettings[1] = new STriggerSetting();
            sTrigger.SpeedTriggerSettings[1].Id.Value = 2;
            sTrigger.SpeedTriggerSettings[1].LimitSpeed.Value = speed[0];

            string xml = DataOperation.GetXML(sTrigger);
            if (string.IsNullOrEmpty(xml))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            // Sent directly with CASetXML, so the GetVpuInfo cache is not cleared.
            return ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);
        }

        /// <summary>
        /// エラーログを取得する
        /// </summary>
        /// <param name="errorLog"></param>
        /// <returns>実行結果</returns>
        private ResultCode getErrorLog(ref string[] errorLog)
        {
            // Reads only the ErrorLog subsection of SystemSettings.
            string targetTag = "<VPU><SystemSettings><ErrorLog>";
            string tmp = null;
            ResultCode ret = ((Request_V25)vpuControl.RequestCommand).CAGetXML(targetTag, out tmp);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }
            // A reply that does not parse into ErrorLogSetting is reported as FailedGetConfig.
            ErrorLogSetting errLog = DataOperation.ParseXML(tmp) as ErrorLogSetting;

            if (null == errLog)
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedGetConfig.ToString());
                return ResultCode.FailedGetConfig;
            }
            // Copies at most 10 entries, and no more than the caller's array holds.
            for (int i = 0; i < 10 && i < errorLog.Length; i++)
            {
                errorLog[i] = errLog[i].Value.ToString();
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 個人情報初期化
        /// </summary>
        /// <returns>実行結果</returns>
        public override ResultCode ClearPersonalInformation()
        {
            // Clearing personal data requires admin mode.
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                return ResultCode.FailedForNoAdminMode;
            }

            ResultCode ret;

            // 警察官情報初期化
            OfficerInfo info = new OfficerInfo();

            DateTime? vpuDate;
            // The officer record is stamped with the VPU's clock, or this PC's local time if that
            // cannot be read.
            ResultCode ret2 = vpuControl.GetVpuDateInfo(out vpuDate);
			if (ResultCode.Success == ret2)
			{
				info.TimeStamp = vpuDate;
			}
			else
			{
                info.TimeStamp = DateTime.Now;
			}
            // Shift end equals the timestamp, so the cleared record has no open shift.
            info.ShiftEnd = info.TimeStamp;
            info.NameList = new OfficerNameList();
            // AGENCY_CD / UNIT_CD: VPUの Officer Id 1 と 2 (VPUSettingConvert が読み書きする2人分)
            info.NameList.Add(new OfficerNameInfo(1));
            info.NameList.Add(new OfficerNameInfo(2));

            // Writing the empty officer information also notifies the backend when one is
            // connected.
            ret = SetOfficerInfo(info);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            // 個人情報初期化
            string tempFolderPath = GetTempFolder();
            string fileName = Path.Combine(tempFolderPath, "tmpFile.txt");
            try
            {
                // The temp file grants full control to the Everyone group.
                var securityInformation = new FileSecurity();
                var allowCreator = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl,
                AccessControlType.Allow);
                securityInformation.AddAccessRule(allowCreator);

                // Creates the empty file that is uploaded below.
                using (File.Create(fileName, 4096, FileOptions.Asynchronous, securityInformation))
                { }
            }
            catch
            {
                ICVApplication.AppLogger.Error(fileName);
                return ResultCode.FileError;
            }

            // 空のリストデータをアップロード

            try
            {
                // The same file is uploaded as USER01, USER02 and USER04. SetListFile AES-encrypts
                // these types in place, so the file is emptied again before each later upload to
                // send empty content every time.
                ret = ResultCode.Error;
                ret = SetListFile(fileName, AppliName.FE, FileType.USER01, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error("[{0}]{1}", FileType.USER01, ret);
                    return ret;
                }

                // After the officer list is emptied the backend's user list version is cleared.
                vpuControl.BEComm.UserListVersion = string.Empty;

                File.WriteAllText(fileName, string.Empty);
                ret = ResultCode.Error;
                ret = SetListFile(fileName, AppliName.FE, FileType.USER02, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error("[{0}]{1}", FileType.USER02, ret);
                    return ret;
                }

                File.WriteAllText(fileName, string.Empty);
                ret = ResultCode.Error;
                ret = SetListFile(fileName, AppliName.FE, FileType.USER04, true);
                if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error("[{0}]{1}", FileType.USER04, ret);
                    return ret;
                }
            }
            finally
            {
                // The temp file and its folder are removed on every path.
                DirFileUtil.DeleteFile(fileName);
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }

            return ret;
        }

        /// <summary>
        /// VPUにXMLデータの設定をリクエストする
        /// </summary>
        /// <param name="xmlData">XMLデータ</param>
        /// <returns>実行結果</returns>
        public override ResultCode SetConfigXML(string xmlData)
        {
            // Sent directly, so lastVpuSettingDataDict is not cleared.
            return ((Request_V25)vpuControl.RequestCommand).CASetXML(xmlData);
        }

        /// <summary>
        /// VPUがサポートしているすべてのXMLタグに対応し、任意の設定やプロパティの取得
        /// </summary>
        /// <param name="desTag">取得したい設定のタグ名</param>
        /// <param name="getXmlData">取得された設定</param>
        /// <returns>実行結果</returns>
        public override ResultCode GetConfigXML(string desTag, out string getXmlData)
        {
            // Raw read of any tag, without parsing or caching.
            return ((Request_V25)vpuControl.RequestCommand).CAGetXML(desTag, out getXmlData);
        }
        #region EXTRA CONFIG
        /// <summary>
        /// VPUにアプリ独自情報をmetaデータとして取得するAPI
        /// </summary>
        /// <param name="desTag">取得したい設定(ConfigApplication指定)</param>
        /// <param name="getXmlData">取得された設定</param>
        /// <returns>実行結果</returns>
        public override ResultCode GetExtraConfigXML(string desTag, out string getXmlData)
        {
            // Raw read of application-specific extra settings.
            return ((Request_V25)vpuControl.RequestCommand).CAGetExtraXML(desTag, out getXmlData);
        }
        /// <summary>
        /// VPUにアプリ独自情報をmetaデータとして設定するAPI
        /// </summary>
        /// <param name="xmlData">任意の設定（configapplication指定）</param>
        /// <returns></returns>
        public override ResultCode SetExtraConfigXML(string xmlData)
        {
            // Raw write of application-specific extra settings, without the version defaults
            // setApplicationSettings applies.
            return ((Request_V25)vpuControl.RequestCommand).CASetExtraXML(xmlData);
        }
        #endregion
        /// <summary>
        /// Plusシリーズ電源投入時のAll Offと同等のAudioSelect設定を行う
        /// 音声配分の直接参照を禁止しVPUとの整合性を保つため、音声配分の設定を引数で受け取りAll Offに変更する
        /// </summary>
        /// <param name="audioInfo">音声配分設定</param>
        /// <returns>処理の返事</returns>
        public override ResultCode SetAudioMuteAllOff(AudioAllocationInfo audioInfo)
        {
            // The cast requires AudioAllocationInfoVer25 and throws for any other type.
            AudioAllocationInfoVer25 audioInfoVer25 = (AudioAllocationInfoVer25)audioInfo;
            ResultCode ret = ResultCode.Success;
            ResultCode retTmp = ResultCode.Success;

            // Audio0~1のAll Off
            for (int i = 0; i < audioInfoVer25.AudioSelect.Length; i++)
            {
                // Only channels currently ON are muted; after a failure the loop goes on, and the
                // last failing code is returned.
                if (SwitchValue.ON == audioInfoVer25.AudioSelect[i])
                {
                    retTmp = vpuControl.SetAudioMuteOff(i);
                    if (ResultCode.Success != retTmp)
                    {
                        ret = retTmp;
                    }
                }
            }

            // InCarMicのAll Off
            bool[] isOn = audioInfoVer25.CameraAudioSelect;
            for (int i = 0; i < isOn.Length; i++)
            {
                if (isOn[i])
                {
                    // In-car microphone i is addressed as channel i + 11, so camera 0 is channel
                    // 11.
                    retTmp = vpuControl.SetAudioMuteOff(i + 11);
                    if (ResultCode.Success != retTmp)
                    {
                        ret = retTmp;
                    }
                }
            }

            return ret;
        }

        public override ResultCode SetCameraIRModeToInit(DefaultInfo defaultInfo)
        {
            // The cast requires DefaultInfoVer25; its IR value is what the camera is reset to.
            DefaultInfoVer25 info = (DefaultInfoVer25)defaultInfo;
            return vpuControl.SetCameraIRModeToInit(info.IR);
        }

        /// <summary>
        /// 分類入力書式の登録用ファイルを作成する
        /// </summary>
        /// <param name="tagList">分類入力一覧</param>
        /// <param name="defTag">selectedTag 拠点は拠点リストに存在しなければならない デフォルトは空</param>
        /// <param name="path">ファイル登録用TEMPファイルパス</param>
        /// <returns>登録結果</returns>
        private ResultCode RegisterClassifyLtoF(ClassifyTagList tagList, DefaultClassifyTag defTag, string path)
        {
            // Writes the key=value file that RegisterClassify uploads.
            if (null == tagList)
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }

            try
            {
                // ファイル登録用一時ファイルパス取得
                if (string.IsNullOrEmpty(path))
                {
                    // Without a path the file is written as classify.txt in the config directory.
                    path = Path.Combine(GetConfigDirectory(), "classify.txt");
                }

                // The file is created with full control granted to the Everyone group.
                var securityInformation = new FileSecurity();
                var allowCreator = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl,
                AccessControlType.Allow);
                securityInformation.AddAccessRule(allowCreator);

                using (StreamWriter FileStrm = new StreamWriter(File.Create(path, 4096, FileOptions.Asynchronous, securityInformation)))
                {
                    for (int i = 0; i < tagList.Count; i++)
                    {
                        // Frontend clients write at most classifyMaxCount tags; other client types
                        // write the whole list.
                        if (ClientType.Frontend == vpuControl.GetClientType())
                        {
                            if (classifyMaxCount <= i) break;
                        }
                        // Empty tags are skipped, and tags longer than 99 characters are cut, so a
                        // 120-character tag keeps its first 99.
                        if (!string.IsNullOrEmpty(tagList[i]))
                        {
                            // 99文字を超える分は切り捨てる
                            string value = tagList[i];
                            if(value.Length > 99)
                            {
                                value = tagList[i].Substring(0, 99);
                            }
                            // Each tag becomes a "Classify=<tag>" line; a non-empty default adds
                            // one "DefaultSelection=<tag>" line after them.
                            FileStrm.WriteLine("{0}={1}", "Classify", value);
                        }
                    }

                    if (null != defTag && !string.IsNullOrEmpty(defTag.DefaultTag))
                    {
                        FileStrm.WriteLine("{0}={1}", "DefaultSelection", defTag.DefaultTag);
                    }
                }
            }
            catch
            {
                // Any file error is reported as FailedResigterClassify.
                ICVApplication.AppLogger.Error(ResultCode.FailedResigterClassify.ToString());
                return ResultCode.FailedResigterClassify;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 選択拠点を取得する
        /// </summary>
        /// <param name="defTag">選択拠点</param>
        /// <returns>結果</returns>
        public override ResultCode GetDefaultClassifyTag(out DefaultClassifyTag defTag)
        {
            ClassifyTagList tagList;
            // Reads the whole classify list and discards everything but the default tag.
            return GetClassifyTagList(out tagList, out defTag);
        }

        /// <summary>
        /// 自動録画条件を登録
        /// </summary>
        /// <param name="rule">自動録画条件</param>
        /// <returns>設定結果</returns>
        public override ResultCode RegisterCFNRule(ref CFNRule rule)
        {
            // Registers the rule for the FE application.
            return RegisterCFNRule(ref rule, AppliName.FE);
        }

        public override ResultCode RegisterCFNRule(ref CFNRule rule, AppliName aplName)
        {
            ResultCode ret = ResultCode.Success;
            //  ファイル作成用TEMPフォルダ作成
            string tempFolderPath = TempManager.GetUniqTempFolder(TempManager.GetTempPath());
            // The rule is serialized to CFNRuleList.xml in its own unique temp folder.
            string retpath = System.IO.Path.Combine(tempFolderPath, "CFNRuleList.xml");

            try
            {
                using (StreamWriter FileStrm = new StreamWriter(retpath))
                {
                    ConfigZip.writerCFNRule(FileStrm, rule);
                }
                // USER03 is not AES-encrypted, but it gets the content-hash name.
                ret = SetListFile(retpath, aplName, FileType.USER03, true);
            }
            catch (Exception e)
            {
                log.OutputExceptLog(e);
                ret = ResultCode.FailedSetting;
            }
            finally
            {
                // The whole temp folder, file included, is removed on every path.
                DirFileUtil.DeleteDirectory(tempFolderPath);
            }

            return ret;
        }

        /// <summary>
        /// 自動録画条件リストを取得する
        /// </summary>
        /// <param name="rule">自動録画条件</param>
        /// <returns></returns>
        public override ResultCode GetCFNRuleFile(out CFNRule rule)
        {
            // An empty rule is returned when no file exists.
            rule = new CFNRule();

            string localPath;
            // keyFlag true: the downloaded name must match the content hash.
            ResultCode ret = GetListFile(AppliName.FE, FileType.USER03, true, out localPath);

            if (ResultCode.FileError == ret)
            {
                ICVApplication.AppLogger.Info("No File");
                return ResultCode.Success;
            }
            else if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(CFNRule));
            using (StreamReader sr = new StreamReader(localPath))
            {
                rule = ConfigZip.readerCFNRule(sr);
            }

            // The download's temp folder is removed after parsing; a parse exception skips this
            // and reaches the caller.
            DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));

            return ret;
        }

        /// <summary>
        /// VPU-FE間で情報更新した後にFE内部で使用している設定バージョン更新処理
        /// </summary>
        /// <param name="feConfigFile">FE内部設定ファイル</param>
        private void updateVersionInfo(string feConfigFile)
        {
            // Rewrites the application XML file in place with the backend's current update
            // version.
            ConfigApplication cnf;
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigApplication));
            using (FileStream fs = File.OpenRead(feConfigFile))
            {
                cnf = serializer.Deserialize(fs) as ConfigApplication;
            }

            if (cnf != null)
            {
                // The update version is taken from the backend connection.
                cnf.UpdateVersion = vpuControl.BEComm.UpdateVersion;
            }

            // The file is replaced by the serialization without header.
            File.WriteAllText(feConfigFile, cnf.ToNoHeaderXml());
        }

        #region 様式5-2の署名認証

        /// <summary>
        /// 項目名を反映先に登録する
        /// </summary>
        /// <param name="fieldnameFile">項目名リストファイル</param>
        /// <returns>反映結果</returns>
        public override ResultCode SetFieldName(string fieldnameFile)
        {
            string[] fieldnames;

            // Field names are read from the file by the VPU control.
            ResultCode ret = vpuControl.GetFiveFieldName(fieldnameFile, out fieldnames);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            return setFieldName(fieldnames);
        }

        /// <summary>
        /// 受け取った項目名リストをVPUにセットする
        /// </summary>
        /// <param name="fieldnames"></param>
        /// <returns></returns>
        private ResultCode setFieldName(string[] fieldnames)
        {
            // Needs at least five names; any extra names are ignored.
            if (null == fieldnames || fieldnames.Length < 5)
            {
                ICVApplication.AppLogger.Error(ResultCode.InvalidArgument.ToString());
                return ResultCode.InvalidArgument;
            }
            string xml = getFieldNameSettingXml(fieldnames);
            if (string.IsNullOrEmpty(xml))
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }

            return ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);
        }
        /// <summary>
        /// 項目名リストからVPU設定登録用のXML文字列を作成する
        /// </summary>
        /// <param name="fieldNames"></param>
        /// <returns></returns>
        private string getFieldNameSettingXml(string[] fieldNames)
        {
            SystemSettingsSetting fieldNameSettings = new SystemSettingsSetting();
            fieldNameSettings.FieldDefinition = new FieldDefinitionSetting();

            // Builds five field definitions with Ids 1 to 5 in array order.
            for (int i = 0; i < 5; ++i)
            {
                fieldNameSettings.FieldDefinition[i] = new FieldDefinitionSetting.FieldDefinitionValue();
                fieldNameSettings.FieldDefinition[i].Id.SetValue((i + 1).ToString());
                fieldNameSettings.FieldDefinition[i].FieldName.SetValue(fieldNames[i]);
            }

            return DataOperation.GetXML(fieldNameSettings);
        }

        #endregion

        #region timeout関連

        /// <summary>
        /// 認証キーをダウンロードする場合のリトライ回数を設定する
        /// </summary>
        /// <param name="max">リトライ回数の最大値</param>
        public override void SetDownloadListFileRetryMax(int max)
        {
            // The value is the number of extra attempts, so the total is this value plus one.
            downloadRetryMax = max;
        }

        #endregion

        public override ResultCode LockAppFirm(string ClientType)
        {
            // Locks firmware operations on the VPU for the given client type; failures are logged
            // and returned.
            ResultCode result = ((Request_V25)vpuControl.RequestCommand).UILockAppFirm(ClientType);

            if (ResultCode.Success != result)
            {
                ICVApplication.AppLogger.Error("LockAppFirm error.({0})", " " + result.ToString());
            }

            return result;
        }

        public override ResultCode UnLockAppFirm(string Type)
        {
            // Releases the lock taken by LockAppFirm; failures are logged and returned.
            ResultCode result = ((Request_V25)vpuControl.RequestCommand).UIUnLockAppFirm(Type);

            if (ResultCode.Success != result)
            {
                ICVApplication.AppLogger.Error("UnLockAppFirm error.({0})", " " + result.ToString());
            }

            return result;
        }

        public override ResultCode DeleteAppFirmInVpu()
        {
            // Lists the VPU's app-firm folder and deletes every file whose extension is in
            // DeleteExtensions.
            List<string> K = new List<string>();
            ResultCode ret = ResultCode.Success;

            String[] file_list;
            String path = vpuControl.GetImportUrl();
            path += "/app-firm/";

            try
            {
                // The folder listing comes back as text with one entry per line.
                string data = inCarVideoX.FsGetURL(actXKey, path, "UTF-8");
                if (data != null)
                {
                    K.AddRange(data.Split('\n'));
                }

                for (Int32 i = 0; i < K.Count; ++i)
                {
                    try
                    {
                        // Entries without an extension are dropped from the list.
                        if (!Path.HasExtension(K[i]))
                        {
                            K.RemoveAt(i);
                        }
                    }
                    catch
                    {
                        K.RemoveAt(i);
                    }
                }

                file_list = K.ToArray();
            }
            catch
            {
                ICVApplication.AppLogger.Error(path);
                return ResultCode.FailedGetFileList;
            }

            // 204 is treated as the success status of a delete.
            int fsResult = 204;

            for (int i = 0; i < file_list.Length; ++i)
            {
                //除去対象選定
                string p_path = path;
                p_path += file_list[i];

                bool isTarget = false;
                for (int j = 0; j < DeleteExtensions.Length; ++j)
                {
                    string nowTarget = DeleteExtensions[j];
                    string temphashkey = nowTarget + "_";
                    // Matches the extension exactly or the extension plus "_": "fw.bin" and
                    // "fw.bin_" are deleted, "fw.txt" is kept.
                    if ((nowTarget == Path.GetExtension(p_path)) || (temphashkey == Path.GetExtension(p_path)))
                    {
                        isTarget = true;
                        break;
                    }
                }

                if (isTarget)
                {
                    inCarVideoX.FsDelete(actXKey, p_path, out fsResult);

                    // A failed delete marks the result DeleteFailed but the remaining files are
                    // still processed.
                    if (fsResult != 204)
                    {
                        ret = ResultCode.DeleteFailed;
                    }
                }
            }
            return ret;
        }

        public override ResultCode CheckAppFirmSize(long FileSize)
        {
            // Asks the VPU whether the given total size fits; RemainCheck_OK is the accepting
            // answer.
            return ((Request_V25)vpuControl.RequestCommand).CheckAppFirmSize(FileSize);
        }

        public override long CalculateCapacity(string FolderPath)
        {
            // Sums the sizes of files directly inside the folder, without subfolders; a missing
            // folder gives 0.
            long FileSize_B = 0;

            if (!Directory.Exists(FolderPath))
            {
                return FileSize_B;
            }

            var _getAll = new DirectoryInfo(FolderPath); //指定したpathを格納
            foreach (FileInfo files in _getAll.GetFiles()) //指定したpathの直下にあるファイルを取得
            {
                FileSize_B += files.Length;
            }

            return FileSize_B;
        }

        public override void FinishedCamVup(CameraVersionUpFinishType FinishType)
        {
            // Ends an update: releases the firmware lock and stops the watchdog timer.
            UnLockAppFirm("FE");

            StopTimer();

            // A timeout is reported to the caller with FirmUpTimeOut; any other end is logged as a
            // successful update.
            if (FinishType == CameraVersionUpFinishType.TimeUp)
            {
                vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ResultCode.FirmUpTimeOut, "FE" });
                ICVApplication.AppLogger.Error("Camera FirmUp TimeOut!");
            }
            else
            {
                log.OutputUserLogging(OperationKind.FIRMVERSIONUP, "Success", "", "", true);
            }
        }

        public override void UpdateCamFirmware(string[] FilePath)
        {
            // Each failure below reports through the PCFinishedCAMVUPAll callback instead of a
            // return value.
            log.OutputUserLogging(OperationKind.FIRMVERSIONUP, "Start", "", "", true);
            ResultCode ret = ResultCode.Success;

            // Firmware operations must be locked on the VPU first.
            ret = LockAppFirm("FE");

            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("VPU Lock Failed");
                // The unlock is sent even though the lock failed.
                UnLockAppFirm("FE");
                vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ret, "FE" });
                return;
            }

            // The 35-minute watchdog starts before deletion, so its window covers deleting,
            // uploading and the VPU-side update.
            NewTimer();
            StartTimer();
            // Old firmware files are cleared from the app-firm folder before the new ones are
            // sent.
            ret = DeleteAppFirmInVpu();

            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("VPU File Delete Failed");
                UnLockAppFirm("FE");
                vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ret, "FE" });
                return;
            }
            // The size check uses every file in the folder of the first path, not just the listed
            // paths.
            string ImportPath = System.IO.Path.GetDirectoryName(FilePath[0]);
            long FileSize = CalculateCapacity(ImportPath);
            ret = CheckAppFirmSize(FileSize);

            //サイズを見て問題がなければ、VPUにファイルを送信を行う
            if (ret == ResultCode.RemainCheck_OK)
            {
                for (int i = 0; i < FilePath.Length; ++i)
                {
                    string FileName = System.IO.Path.GetFileName(FilePath[i]);
                    string RightPath = vpuControl.GetImportUrl();

                    // Each file goes to the app-firm folder under its own name.
                    RightPath = RightPath + "/app-firm/" + FileName;

                    ret = SendFileToVpu(FilePath[i], RightPath);
                    if (ret != ResultCode.Success)
                    {
                        ICVApplication.AppLogger.Error("Send File Failed");
                        UnLockAppFirm("FE");
                        vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ret, "FE" });
                        return;
                    }
                }
            }
            else
            {
                ICVApplication.AppLogger.Error("VPU Remain Check Failed");
                UnLockAppFirm("FE");
                vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ret, "FE" });
                return;
            }

            string tempstr = "FE";
            // On success the method returns with the lock held and the timer running;
            // FinishedCamVup later releases both.
            ret = ((Notify_V25)vpuControl.NotifyCommand).SGStartCAMVUP("FE", out tempstr);
            if (ret != ResultCode.Success)
            {
                ICVApplication.AppLogger.Error("VPU StartCAMVUP Failed");
                UnLockAppFirm("FE");
                vpuControl.Callback(NotifyCode.PCFinishedCAMVUPAll, new object[] { ret, "FE" });
                return;
            }
        }

        public override ushort GetTimeCamVUP()
        {
            // The return code is not checked; Time stays 0 if the request fails.
            ushort Time = 0;
            ((Request_V25)vpuControl.RequestCommand).UIGetCAMVUPElapsedTime(out Time);

            return Time;
        }

        public void NewTimer()
        {
            // Enabled true starts the timer immediately; AutoReset true makes it fire every 35
            // minutes (2100000 ms) until StopTimer.
            this.myTimer = new System.Timers.Timer();
            this.myTimer.Enabled = true;
            this.myTimer.AutoReset = true;
            this.myTimer.Interval = (35 * 60 * 1000); // 35 min
            this.myTimer.Elapsed += new ElapsedEventHandler(this.OnTimerEvent);
        }
        /// <summary>
        /// Runs on a timer thread and finishes the update as timed out.
        /// </summary>
        private void OnTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            FinishedCamVup(CameraVersionUpFinishType.TimeUp);
        }

        public void StartTimer()
        {
            // Restarts the timer created by NewTimer.
            myTimer.Start();
        }

        public void StopTimer()
        {
            // Stops the timer; needs NewTimer to have run first.
            myTimer.Stop();
        }

        #region FE自身の更新

        // 更新ソフトの存在チェック
        public override ResultCode CheckMsiInVPU()
        {
            // Looks in the VPU's app-firm folder for FEMsiUpdateSetting.xml and the installer it
            // names, and downloads the installer when it is newer, meant for this PC and carries a
            // CRC32 hash.
            List<string> K = new List<string>();
            ResultCode ret = ResultCode.Success;
            string[] file_list;
            string ImportPath = vpuControl.GetImportUrl();
            // After one download no further check is made in this object's lifetime.
            if (MsiFileGet == true)
            {
                return ResultCode.Success;
            }

            ImportPath += "/app-firm/";

            // If the firmware lock cannot be taken, the check is skipped and reported as success.
            ret = LockAppFirm("FE");
            if (ret != ResultCode.Success)
            {
                return ResultCode.Success;
            }

            // VPU上に格納されているファイル一覧を取得
            try
            {
                // The folder listing comes back as text with one entry per line.
                string data = inCarVideoX.FsGetURL(actXKey, ImportPath, "UTF-8");
                if (data != null)
                {
                    K.AddRange(data.Split('\n'));
                }

                for (Int32 i = 0; i < K.Count; ++i)
                {
                    try
                    {
                        if (!Path.HasExtension(K[i]))
                        {
                            K.RemoveAt(i);
                        }
                    }
                    catch
                    {
                        K.RemoveAt(i);
                    }
                }

                file_list = K.ToArray();
            }
            catch
            {
                UnLockAppFirm("FE");
                ICVApplication.AppLogger.Error(ImportPath);
                return ResultCode.FailedGetFileList;
            }

            // 更新設定XMLのダウンロード
            string XMLFilePath = ImportPath;
            string OpenFilePath = ImportPath;
            bool isFoundXMLFile = false;

            for (int i = 0; i < file_list.Length; ++i)
            {
                OpenFilePath = ImportPath;
                OpenFilePath += file_list[i];

                // The setting file is recognised by its fixed name only.
                if ("FEMsiUpdateSetting.xml" == Path.GetFileName(OpenFilePath))
                {
                    // Fileget stores it under the fixed name FEMsiUpdateSetting.xml in the
                    // application's CommonApplicationData folder.
                    XMLFilePath = Fileget(OpenFilePath);
                    isFoundXMLFile = true;
                    break;
                }
            }

            // 更新設定XMLが見つかったら読み込む。
            string[] TargetPC;              //Msiアップデートの対象パソコンID(ワイルドカード可能性あり）
            string MsiFileName;             //更新対象FEのMSIファイル名
            Version MsiVersion;             //更新対象FEのVersion
            string[] HashType;              //更新対象FEのハッシュタイプ
            string[] HashValue;             //更新対象FEのハッシュ値

            if (isFoundXMLFile)
            {
                // The return value is not checked; on failure the out values are empty defaults
                // that fail the checks below.
                ReadMsiSettingXML(XMLFilePath, out TargetPC, out MsiFileName, out MsiVersion, out HashType, out HashValue);
            }
            else
            {
                // No setting file means no update; the lock is released and Success returned.
                UnLockAppFirm("FE");
                return ResultCode.Success;
            }

            // Msiマッチング
            bool isFoundMsiFile = false;
            string FoundMsiFilePath = ImportPath;
            string LocalMsiFilePath = "";

            for (int i = 0; i < file_list.Length; ++i)
            {
                FoundMsiFilePath = ImportPath;
                FoundMsiFilePath += file_list[i];

                // The installer must appear in the listing under exactly the name given in the
                // setting file.
                if (MsiFileName == Path.GetFileName(FoundMsiFilePath))
                {
                    isFoundMsiFile = true;
                    break;
                }
            }

            // The installer version is compared with this assembly's own version.
            Version CurrentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // 対象ＰＣの確認
            bool isFoundVPUInTarget = false;
            string CurrentPC_ID;   //パソコンのホスト名

            CurrentPC_ID = System.Net.Dns.GetHostName();
            // This PC is a target when its host name is listed or an entry is "ALL".
            for (int i = 0; i < TargetPC.Length; i++)
            {
                if (CurrentPC_ID == TargetPC[i] || TargetPC[i] == "ALL")
                {
                    isFoundVPUInTarget = true;
                    break;
                }
            }

            // ハッシュはCRC32を使う

            int targetindex = 0;
            bool HashInclude = false;

            HashInclude = false;
            targetindex = 0;
            // Uses the first hash entry whose type is CRC32, ignoring case; targetindex then
            // points at its value.
            for (; targetindex < HashType.Length; targetindex++)
            {
                if (HashType[targetindex] != null && HashType[targetindex].ToUpper() == "CRC32")
                {
                    HashInclude = true; break;
                }
            }

            // Downloads only when the installer is newer, present, meant for this PC and has a
            // CRC32 hash.
            if ((MsiVersion > CurrentVersion) && (isFoundMsiFile) && (isFoundVPUInTarget) && (HashInclude))
            {
                LocalMsiFilePath = Fileget(FoundMsiFilePath);
                // An empty path means the download failed and nothing else happens.
                if (LocalMsiFilePath != "")
                {
                    //最後にチェック用
                    uint genuineMsiCRC32 = CRC32.Compute(System.IO.File.ReadAllBytes(LocalMsiFilePath));

                    // The result and MsiFileGet are set before the hash is verified.
                    ret = ResultCode.GetNewFEMsiFile;
                    MsiFileGet = true;

                    // The stored hash is parsed as hex. On a mismatch the local file and both VPU
                    // files are deleted and Success is returned, so no installer is reported.
                    if (genuineMsiCRC32 != uint.Parse(HashValue[targetindex], System.Globalization.NumberStyles.HexNumber))
                    {
                        int fsResult = 204;
                        // The damaged package is deleted, so no new installer was obtained.
                        ret = ResultCode.Success;
                        System.IO.File.Delete(LocalMsiFilePath);
                        inCarVideoX.FsDelete(actXKey, FoundMsiFilePath, out fsResult);
                        inCarVideoX.FsDelete(actXKey, OpenFilePath, out fsResult);
                    }
                    else
                    {
                        // A verified installer is moved to a fixed .msi name in the application's
                        // folder under CommonApplicationData.
                        string CopyPath = System.IO.Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_FE"), "CC7CFEA18E6E.msi");

                        // An existing installer there is deleted first; if that or the rename
                        // fails, the downloaded file is deleted instead.
                        if (System.IO.File.Exists(CopyPath))
                        {
                            try
                            {
                                System.IO.File.Delete(CopyPath);
                                RenameUpdateApplicationFile(LocalMsiFilePath, CopyPath);
                            }
                            catch
                            {
                                System.IO.File.Delete(LocalMsiFilePath);                //どうやってもリネームできなかったら削除
                            }
                        }
                        else
                        {
                            RenameUpdateApplicationFile(LocalMsiFilePath, CopyPath);
                        }
                    }
                }
            }

            // The firmware lock is released before returning the result.
            UnLockAppFirm("FE");

            return ret;
        }

        private void RenameUpdateApplicationFile(string SourceFile, string DestinationFile)
        {
            // Moves the file, then grants full control to the Everyone group on the destination.
            FileInfo CopyToFile = new FileInfo(SourceFile);
            CopyToFile.MoveTo(DestinationFile);

            FileSecurity CopyFileMod = File.GetAccessControl(DestinationFile);
            var allowCreator = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                FileSystemRights.FullControl,
                AccessControlType.Allow);
            CopyFileMod.AddAccessRule(allowCreator);
            File.SetAccessControl(DestinationFile, CopyFileMod);
        }

        private String Fileget(String OpenFilePath)
        {
            // Downloads one VPU file into the application's CommonApplicationData folder and
            // returns its local path, or "" on error.
            String ret = "";
            int handle = -1;
            double FileSize = 0;

            // The VPU-reported size is used both to read and to verify the written file.
            FileSize = inCarVideoX.FsGetSizeD(actXKey, OpenFilePath);

            try
            {
                // FilegetRetryCount + 1 attempts, one by default.
                for (int i = 0; i <= FilegetRetryCount; i++)
                {
                    handle = inCarVideoX.FsOpen(actXKey, OpenFilePath, 5, "UTF-8");
                    Byte[] data = new Byte[(int)FileSize];
                    // FsRead returns its own buffer, replacing the array allocated above.
                    data = inCarVideoX.FsRead(actXKey, handle, (int)FileSize);

                    string tmpdir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\ICV\\ICV_FE");

                    //xmlとmsiは固定名で保存する
                    if (Path.GetExtension(OpenFilePath).ToLower() == ".xml")
                    {
                        // .xml and .msi files are saved under fixed names; other files keep their
                        // own name.
                        ret = System.IO.Path.Combine(tmpdir, "FEMsiUpdateSetting.xml");
                    }
                    else if (Path.GetExtension(OpenFilePath).ToLower() == ".msi")
                    {
                        ret = System.IO.Path.Combine(tmpdir, "temp_CC7CFEA18E6E.msi");
                    }
                    else
                    {
                        ret = System.IO.Path.Combine(tmpdir, System.IO.Path.GetFileName(OpenFilePath));
                    }

                    System.IO.File.WriteAllBytes(ret, data);
                    FileInfo getResult = new FileInfo(ret);

                    // An attempt succeeds when the written length equals the VPU-reported size;
                    // otherwise the file is deleted and the next attempt starts.
                    if (getResult.Length == FileSize)
                    {
                        break;
                    }

                    System.IO.File.Delete(ret);
                }
            }
            catch
            {
                // Any exception yields "", which CheckMsiInVPU treats as a failed download.
                ret = "";
            }

            return ret;
        }

        /// <summary>
        ///　ＭＳＩ更新のためのＸＭＬ情報読み込み
        /// </summary>
        /// 
        /// <param name="XMLFilePath">ーMSI更新情報XMLのパス</param>
        /// <param name="Target">ー更新対象PCホスト名　：　すべての場合は"ALL"</param>
        /// <param name="FEFileName">ー更新先のMSIファイル名</param>
        /// <param name="FEMsiVersion">ー更新対象FEVersion値</param>
        /// <param name="HashType">ーハッシュ値タイプ</param>
        /// <param name="HashValue">ーハッシュ値</param>
        /// 
        /// <returns>ファイル無し・読み込み出来なかった時は、falseを返す。</returns>
        private bool ReadMsiSettingXML(string XMLFilePath, out string[] Target, out string FEFileName, out Version FEMsiVersion, out string[] HashType, out string[] HashValue)
        {
            // Reads the installer file name, target hosts and hash entries; returns false with
            // empty values when the file is missing or incomplete.
            if (File.Exists(XMLFilePath) == true)
            {
                MsiSettingXML MsiUpdInfo = ReadFromMsiSettingXML.ReadXML(XMLFilePath);

                FEFileName = MsiUpdInfo.Filename;
                // The installer version is taken from its file name.
                FEMsiVersion = GetVerFromMsiFileName(Path.GetFileName(FEFileName));
                // Both target and hash lists are required; if either is missing, execution falls
                // through and the name and version read above are replaced by empty defaults.
                if (MsiUpdInfo.targets != null && MsiUpdInfo.hash != null)
                {
                    Target = new string[MsiUpdInfo.targets.Length];
                    for (int i = 0; i < MsiUpdInfo.targets.Length; i++)
                    {
                        Target[i] = MsiUpdInfo.targets[i];
                    }

                    HashType = new string[MsiUpdInfo.hash.Length];
                    HashValue = new string[MsiUpdInfo.hash.Length];
                    for (int i = 0; i < MsiUpdInfo.hash.Length; i++)
                    {
                        HashType[i] = MsiUpdInfo.hash[i].Type;
                        HashValue[i] = MsiUpdInfo.hash[i].Value;
                    }

                    return true;
                }
            }

            // Empty defaults leave nothing to match, so CheckMsiInVPU downloads nothing.
            Target = new string[0];
            FEFileName = "";
            FEMsiVersion = new Version(0, 0);
            HashType = new string[0];
            HashValue = new string[0];

            return false;
        }

        private Version GetVerFromMsiFileName(string MsiFileName)
        {
            Version rVer;
            try
            {
                string[] tempname = MsiFileName.Split(new string[] { "(" }, StringSplitOptions.None);
                if ((tempname[0].Length != 2) || (tempname[0] != "FE"))
                {
                    rVer = new Version("0.0.0.0");
                }
                else
                {
                    tempname = tempname[1].Split(new string[] { ")" }, StringSplitOptions.None);

                    rVer = new Version(tempname[0]);
                }
            }
            catch
            {
                // A missing parenthesis or an invalid version string also gives 0.0.0.0.
                rVer = new Version("0.0.0.0");
            }

            return rVer;
        }

        #endregion

        #region config用

        /// <summary>
        /// 更新予定の設定ファイルの無線設定が、VPU内の設定を復号したものと一致するか確認する
        /// </summary>
        /// <param name="tmppath">更新予定の設定ファイルのパス</param>
        /// <returns></returns>
        private bool isWLANsettingSame(string tmppath)
        {
            // 現在、更新予定の設定ファイルが暗号化されていなかった場合、VPU内の設定が暗号化されていない状況
            string settingInfo;             //比較用更新予定の設定
            // Decides whether the candidate file's wireless SSIDs and keys are plain text equal to
            // the VPU's decoded values, using the WLAN data held by convertCommand from its last
            // parse.
            string[] settingBlock;          //現在の設定をブロック化
            string[] settingInfoBlock;      //更新予定の設定をブロック化
            string[] wlanssid = new string[convertCommand.VpuSettingData.WLANInfo.MaxSetting];      //変更用
            string[] wlanid = new string[convertCommand.VpuSettingData.WLANInfo.MaxSetting];        //変更用

            //暗号化情報分離用の文字列
            string tok1 = "<AP-Conf id=";
            // The file's XML text is cut at these markers instead of being parsed.
            string tok2 = "<SSID>";
            string tok3 = "</SSID>";
            string key1 = "<Key>";
            string key2 = "</Key>";

            BlowfishEncryption.VPUVER blowfishVersion = BlowfishEncryption.VPUVER.Ver25;

            //暗号化情報取得のために復号化
            for (int i = 0; i < convertCommand.VpuSettingData.WLANInfo.MaxSetting; i++)
            {
                // The stored SSIDs are Blowfish-encoded, so they are decoded for comparison with
                // the file's plain text.
                string ssid = convertCommand.VpuSettingData.WLANInfo.GetSetting(i).SSID;
                wlanssid[i] = BlowfishEncryption.DecodeBlowFish(blowfishVersion, ssid);
            }

            // The candidate file is loaded and turned back into one XML string.
            settingInfo = Mk25VpuSettingLibrary.DataOperation.GetXML(Mk25VpuSettingLibrary.DataOperation.ReadFile(tmppath));

            // Splitting on "<AP-Conf id=" puts the text before the first entry in block 0, then
            // one block per entry trimmed to its SSID: '<AP-Conf id="1"><SSID>net</SSID>' gives
            // "net".
            settingBlock = settingInfo.Split(new string[] { tok1 }, StringSplitOptions.None);
            for (int i = 1; i < settingBlock.Length; i++)
            {
                string[] tmp1 = settingBlock[i].Split(new string[] { tok2 }, StringSplitOptions.None);
                if (tmp1.Length != 0)
                {
                    tmp1 = tmp1[1].Split(new string[] { tok3 }, StringSplitOptions.None);
                    settingBlock[i] = tmp1[0];
                }
                else
                {
                    settingBlock[i] = "";　　//初期設定はない部分
                }
            }

            //暗号化前設定と現在の設定の単純比較
            for (int i = 0; i < convertCommand.VpuSettingData.WLANInfo.MaxSetting; i++)
            {
                // Block i + 1 belongs to station i; the first difference returns false.
                if (settingBlock[i + 1] != wlanssid[i])　//現在の暗号化情報が平文に戻したSSIDと照合
                {
                    return false;
                }
            }

            //暗号化情報取得のために復号化
            for (int i = 0; i < convertCommand.VpuSettingData.WLANInfo.MaxSetting; i++)
            {
                // Network IDs are decoded the same way for the key comparison.
                string Networkid = convertCommand.VpuSettingData.WLANInfo.GetSetting(i).NetworkID;
                wlanid[i] = BlowfishEncryption.DecodeBlowFish(blowfishVersion, Networkid);
            }

            // The file is read again to cut out the <Key> values.
            settingInfo = Mk25VpuSettingLibrary.DataOperation.GetXML(Mk25VpuSettingLibrary.DataOperation.ReadFile(tmppath));

            settingInfoBlock = settingInfo.Split(new string[] { tok1 }, StringSplitOptions.None);
            for (int i = 1; i < settingInfoBlock.Length; i++)
            {
                // Each entry block is trimmed to the text between <Key> and </Key>.
                string[] tmp1 = settingInfoBlock[i].Split(new string[] { key1 }, StringSplitOptions.None);
                if (tmp1.Length != 0)
                {
                    tmp1 = tmp1[1].Split(new string[] { key2 }, StringSplitOptions.None);
                    settingInfoBlock[i] = tmp1[0];
                }
                else
                {
                    settingInfoBlock[i] = "";　　//初期設定はない部分
                }
            }

            //暗号化前設定と現在の設定の単純比較
            for (int i = 0; i < convertCommand.VpuSettingData.WLANInfo.MaxSetting; i++)
            {
                // Any key that differs from the decoded network ID returns false.
                if (settingInfoBlock[i + 1] != wlanid[i])　//現在の暗号化情報が平文に戻したNetworkidと照合
                {
                    return false;
                }
            }

            // true only when every SSID and key in the file matches the VPU's decoded values.
            return true;
        }

        /// <summary>
        /// 更新予定の設定の無線設定（Station部分）を
        /// VPUに保存済みの無線設定と置き換える
        /// </summary>
        private Mk25VpuSettingLibrary.SettingBase ChangeWLANsetting(Mk25VpuSettingLibrary.SettingBase settingBase_diff)
        {
            // Replaces the candidate's wireless part up to </Station> with what the VPU currently
            // stores.
            string targetTag = "<VPU><WirelessSettings><Station>";
            string tmpcurrent = "";
            string settingInfo_diff_tmp = "";
            string settingInfo_diff_1st = "<WirelessSettings>";
            string settingInfo_diff_2nd = "</Station>";

            ((Request_V25)vpuControl.RequestCommand).CAGetXML(targetTag, out tmpcurrent);
            // The candidate settings are turned into one XML string for splicing.
            settingInfo_diff_tmp = Mk25VpuSettingLibrary.DataOperation.GetXML(settingBase_diff);
            //改竄対象OUT
            string[] tmpSettingBase = settingInfo_diff_tmp.Split(new string[] { settingInfo_diff_1st }, StringSplitOptions.None);
            // Text after the first </Station> in the candidate is kept as the tail.
            string[] tmpSettingBase2 = settingInfo_diff_tmp.Split(new string[] { settingInfo_diff_2nd }, StringSplitOptions.None);
            // From the VPU's Station XML, takes the text between the first <WirelessSettings> and
            // the first </Station>.
            string[] tmpcurrent_parsed = tmpcurrent.Split(new string[] { settingInfo_diff_1st }, StringSplitOptions.None)[1].Split(new string[] { settingInfo_diff_2nd }, StringSplitOptions.None);
            // Result is the candidate up to <WirelessSettings>, then the VPU's current station
            // content and </Station>, then the candidate's tail.
            string settingInfo_afterchange = tmpSettingBase[0] + settingInfo_diff_1st + tmpcurrent_parsed[0] + settingInfo_diff_2nd + tmpSettingBase2[1];
            // Encryption is turned off while parsing the spliced XML and restored afterwards, so
            // the VPU's stored values are taken as they are.
            bool wlanEncryption = Mk25VpuSettingLibrary.DataOperation.WirelessSettingEncryption;
            Mk25VpuSettingLibrary.DataOperation.WirelessSettingEncryption = false;
            settingBase_diff = Mk25VpuSettingLibrary.DataOperation.ParseXML(settingInfo_afterchange);
            Mk25VpuSettingLibrary.DataOperation.WirelessSettingEncryption = wlanEncryption;

            return settingBase_diff;
        }
        #endregion

        /// <summary>
        /// BWC FE情報取得
        /// </summary>
        /// <param name="info">BWC FE情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetBWCFEInfo(out BWCFEInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // BWC front-end data comes from the cached or freshly read VPU settings.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.BWCFEInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// BWC FE情報登録
        /// </summary>
        /// <param name="info">BWC FE情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetBWCFEInfo(BWCFEInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // BWC front-end writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// BWCモード情報取得
        /// </summary>
        /// <param name="info">BWCモード情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetBWCModeInfo(out BWCModeInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.BWCModeInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// BWCモード情報登録
        /// </summary>
        /// <param name="info">BWCモード情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetBWCModeInfo(BWCModeInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // BWC mode writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// トリガフィルタ情報取得
        /// </summary>
        /// <param name="info">トリガフィルタ情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Trigger filter data is present only where _getVpuInfo reads TriggerFilterSettings
            // (IsVpuVer30_60).
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.TriggerFilterInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// トリガフィルタ情報登録
        /// </summary>
        /// <param name="info">トリガフィルタ情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetTriggerFilterInfo(TriggerFilterInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // Trigger filter writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// 権限ルールファイルを取得する
        /// </summary>
        /// <param name="permission">権限ルール</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetPermissionRuleFile(out Permission permission)
        {
            // An empty Permission is returned when no file exists.
            permission = new Permission();
            string localPath = null;

            try
            {
                // USER04 downloads are verified by hash and AES-decoded unless they already parse
                // as Permission.
                ResultCode ret = GetListFile(AppliName.FE, FileType.USER04, true, out localPath);

                // A missing permission file is reported as success with the empty rule.
                if (ResultCode.FileError == ret)
                {
                    ICVApplication.AppLogger.Info("No File");
                    return ResultCode.Success;
                }
                else if (ResultCode.Success != ret)
                {
                    ICVApplication.AppLogger.Error(ret.ToString());
                    return ret;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(Permission));
                using (StreamReader sr = new StreamReader(localPath))
                {
                    // Parses the downloaded rule file.
                    permission = ConfigZip.readerPermission(sr);
                }

                // The temp folder is removed here and again in the finally block.
                DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));

                return ret;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as FailedGetConfig.
                ICVApplication.AppLogger.Error("Exception occurred in GetPermissionRuleFile().", e);
                return ResultCode.FailedGetConfig;
            }
            finally
            {
                DirFileUtil.DeleteDirectory(Path.GetDirectoryName(localPath));
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// UDEモード情報取得
        /// </summary>
        /// <param name="info">UDEモード情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetUDEModeInfo(out UDEModeInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error(ret.ToString());
                return ret;
            }

            info = vpuData.UDEModeInfo;
            if (info != null)
            {
                // The VPU control's UDE flag follows what the unit reports.
                vpuControl.IsUDEMode = info.ModeUDE;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// UDEモード情報登録
        /// </summary>
        /// <param name="info">UDEモード情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetUDEModeInfo(UDEModeInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // UDE mode writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// UDEモードを切り替える
        /// </summary>
        /// <param name="mode">true=UDEモード有効</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetModeUDE(bool mode)
        {
            try
            {
                // Turns UDE on or off, then sets wired and wireless DNS to match; no admin-mode
                // check is made.
                VPUSetting udeSetting = new VPUSetting();
                udeSetting.ServerSettings = new ServerSettingsSetting();
                udeSetting.ServerSettings.UDE = new UDESetting();
                udeSetting.ServerSettings.UDE.Sw.SetValue(mode ? "ON" : "OFF");

                ResultCode ret = ResultCode.FailedSetting;
                // Enabling UDE also turns SecureMode off in the same request; disabling leaves
                // SecureMode as it is.
                if (mode)
                {
                    udeSetting.ProtocolSettings = new ProtocolSettingsSetting();
                    udeSetting.ProtocolSettings.SecureMode = new SecureModeSetting();
                    udeSetting.ProtocolSettings.SecureMode.Sw.SetValue("OFF");
                }

                string xml = DataOperation.GetXML(udeSetting);
                if (string.IsNullOrEmpty(xml))
                {
                    ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                    return ResultCode.FailedSetting;
                }

                // This UDE write's result is what the method returns; the two DNS writes below are
                // not checked.
                ret = ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);

                // DNS設定
                VPUSetting dnsSetting = new VPUSetting();
                dnsSetting.ServerSettings = new ServerSettingsSetting();
                dnsSetting.ServerSettings.DNS = new DNSSetting();
                // DNS is switched to follow the mode and uses Auto mode either way.
                if (mode)
                {
                    dnsSetting.ServerSettings.DNS.Sw.SetValue("ON");
                    dnsSetting.ServerSettings.DNS.Mode = DnsMode.Auto;
                }
                else
                {
                    dnsSetting.ServerSettings.DNS.Sw.SetValue("OFF");
                    dnsSetting.ServerSettings.DNS.Mode = DnsMode.Auto;
                }

                xml = DataOperation.GetXML(dnsSetting);
                if (string.IsNullOrEmpty(xml))
                {
                    log.OutputErrLogging(ResultCode.FailedSetting.ToString());
                    return ResultCode.FailedSetting;
                }

                ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);

                // 無線側DNS設定
                VPUSetting dnswSetting = new VPUSetting();
                dnswSetting.ServerSettings = new ServerSettingsSetting();
                dnswSetting.ServerSettings.DNSW = new DNSWSetting();
                // The wireless-side DNS follows the same rule as the wired one.
                if (mode)
                {
                    dnswSetting.ServerSettings.DNSW.Sw.SetValue("ON");
                    dnswSetting.ServerSettings.DNSW.Mode = DnsMode.Auto;
                }
                else
                {
                    dnswSetting.ServerSettings.DNSW.Sw.SetValue("OFF");
                    dnswSetting.ServerSettings.DNSW.Mode = DnsMode.Auto;
                }

                xml = DataOperation.GetXML(dnswSetting);
                if (string.IsNullOrEmpty(xml))
                {
                    log.OutputErrLogging(ResultCode.FailedSetting.ToString());
                    return ResultCode.FailedSetting;
                }

                ((Request_V25)vpuControl.RequestCommand).CASetXML(xml);

                // The VPU control's UDE flag is updated whatever the UDE write returned.
                vpuControl.IsUDEMode = mode;

                return ret;
            }
            catch
            {
                ICVApplication.AppLogger.Error(ResultCode.FailedSetting.ToString());
                return ResultCode.FailedSetting;
            }
        }

        /// <summary>
        /// メディアのフルフォーマットを開始する（結果は非同期通知）
        /// </summary>
        /// <param name="slot">スロット</param>
        /// <param name="timeoutSec">タイムアウト（秒）</param>
        public override void FullFormatMedia(string slot, int timeoutSec)
        {
            // Results are delivered through the PCDoneFormat GUI notification, not a return value.
            if (vpuControl.GetMode() != InternalMode.ADMIN_MODE)
            {
                vpuControl.GUINotify(NotifyCode.PCDoneFormat, new object[] { ResultCode.FailedForNoAdminMode });
                return;
            }

            // The receive timeout is raised to 60000 ms for the format; if that fails, the format
            // is not started.
            if (!inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", 60000 + ""))
            {
                vpuControl.GUINotify(NotifyCode.PCDoneFormat, new object[] { ResultCode.FailedFormat });
                return;
            }

            // IsFormatting keeps RestoreReceiveTimeout_Elapsed from resetting the timeout
            // mid-format.
            vpuControl.IsFormatting = true;
            VpuControl.vpuStatus.SetMode(VPUStatus.Status.Format);
            // Starts the format asynchronously; VSDoFormatASyncResult handles its completion.
            vpuControl.RequestCommand.VSDoFormatASync(slot, false, timeoutSec);
        }

        /// <summary>
        /// フォーマット完了時の処理
        /// </summary>
        /// <param name="result">フォーマット結果</param>
        public override void VSDoFormatASyncResult(ResultCode result)
        {
            // Undoes FullFormatMedia's state: clears the flag and status, restores the 30000 ms
            // timeout, then tells the GUI the result.
            vpuControl.IsFormatting = false;
            VpuControl.vpuStatus.ClearMode(VPUStatus.Status.Format);
            inCarVideoX.VpuEvControl_SetParam(actXKey, "RecvTimeout", 30000 + "");
            vpuControl.GUINotify(NotifyCode.PCDoneFormat, new object[] { result });
        }

        /// <summary>
        /// LID開閉の通知を無視するよう登録する
        /// </summary>
        private void AddSkipLidNotify()
        {
            // Registers LID open, LID close and the LidOpen code as notifications to ignore while
            // the unit applies changes.
            vpuControl.AddSkipNotify("LID", "Open");
            vpuControl.AddSkipNotify("LID", "Close");
            vpuControl.AddSkipNotify("LidOpen", "E02450");
        }

        /// <summary>
        /// SSL情報登録
        /// </summary>
        /// <param name="info">SSL情報</param>
        /// <returns>設定結果</returns>
        public override ResultCode SetSSLInfo(SSLInfo info)
        {
            if (null == info)
            {
                return ResultCode.InvalidArgument;
            }

            // SSL writes need admin mode.
            if (InternalMode.ADMIN_MODE != vpuControl.GetMode())
            {
                return ResultCode.FailedForNoAdminMode;
            }

            object[] arr = new object[1];
            arr[0] = info;

            return this.SetVpuInfo(arr, null);
        }

        /// <summary>
        /// SSL情報取得
        /// </summary>
        /// <param name="info">SSL情報</param>
        /// <returns>取得結果</returns>
        public override ResultCode GetSSLInfo(out SSLInfo info)
        {
            info = null;
            VPUSettingData vpuData = new VPUSettingData();
            // Served from the GetVpuInfo cache when possible.
            ResultCode ret = GetVpuInfo(out vpuData, true, false);
            if (ResultCode.Success != ret)
            {
                ICVApplication.AppLogger.Error("GetSSLInfo() - GetVpuInfo : retCode={0}", ret.ToString());
                return ret;
            }

            info = vpuData.SSLInfo;

            return ResultCode.Success;
        }

        /// <summary>
        /// Cache keys for lastVpuSettingDataDict, named after the (vpuGetFlag, feGetFlag) pair:
        /// True_False is (true, false) and False_True is (false, true).
        /// </summary>
        public enum VpuSettingDataType
        {
            True_False = 0,
            False_True = 1,
        }
    }
}
