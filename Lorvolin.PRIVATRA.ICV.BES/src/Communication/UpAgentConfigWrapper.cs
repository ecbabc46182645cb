/*
 * Bridges the IConfig configuration interface to one remote upload agent, identified by an address
 * string given when the wrapper is built. Each forwarding member calls the matching method on
 * UpAgentCommunicationManager.Instance. It passes its own arguments unchanged, adds the stored
 * address last, and returns that call's result directly. The address is the only state kept, so
 * the wrapper adds no caching, retries or ordering between calls. Members without a forwarding
 * body throw NotImplementedException at once. Which IConfig operations work therefore depends on
 * which member the caller picks, and this can differ between overloads of the same name.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    /// <summary>
    /// Adapter exposing IConfig over a remote upload agent: each supported member forwards to the
    /// shared UpAgentCommunicationManager instance and appends the address given at construction as
    /// the last argument. All other members throw NotImplementedException, so callers must only use
    /// the forwarding members on this type.
    /// </summary>
    class UpAgentConfigWrapper : IConfig
    {
        /// <summary>
        /// Target address for every forwarded call; set once in the constructor and never changed,
        /// so one wrapper always talks to one agent.
        /// </summary>
        string _ipAddress;

        /// <summary>
        /// The address is stored as given without validation; an empty or null value is only
        /// detected, if at all, by the communication manager when a forwarding call is made.
        /// </summary>
        public UpAgentConfigWrapper(string ipAddress)
        {
            // This only stores the address. No connection is made here, so building a wrapper
            // cannot fail on network grounds, and the first contact with the agent happens on the
            // first forwarding call.
            _ipAddress = ipAddress;
        }

        /// <summary>
        /// Like every member whose body is a single throw, this raises NotImplementedException
        /// before any argument is read. Even a null tag gives the same exception rather than a
        /// ResultCode.
        /// </summary>
        public ResultCode SetConfigData(string tag)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The method never returns normally, so response is never assigned and the caller gets no
        /// data from it.
        /// </summary>
        public ResultCode GetConfigData(string tag, out string[] response)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Time settings can be neither written nor read through this wrapper, and SynchronizeTime
        /// further down also throws.
        /// </summary>
        public ResultCode SetTimeInfo(TimeInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetTimeInfo(out TimeInfo info)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The manager's ResultCode is returned as it is, so success or failure is decided entirely
        /// by UpAgentCommunicationManager. Nothing in this class catches exceptions, so anything
        /// the manager throws goes straight to the caller.
        /// </summary>
        public ResultCode SetAdminInfo(AdminInfo info)
        {
            // Only the setter is forwarded; GetAdminInfo throws, so admin settings can be pushed
            // to the agent but not read back through this wrapper.
            return UpAgentCommunicationManager.Instance.SetAdminInfo(info, _ipAddress);
        }

        /// <summary>
        /// This overload and the file-based GetAdminInfo(string, out AdminInfo, out string) further
        /// down both throw.
        /// </summary>
        public ResultCode GetAdminInfo(out AdminInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetPCSetInfo(PCSetInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetPCSetInfo(out PCSetInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetRecordInfo(RecordInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetRecordInfo(out RecordInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetAdminSetInfo(AdminSetInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetAdminSetInfo(out AdminSetInfo info)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This ipAddress parameter is separate from _ipAddress. The call throws before reading it,
        /// and the wrapper's target address cannot be changed after construction.
        /// </summary>
        public ResultCode SetServerAddr(string ipAddress)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetServerAddr(out string ipAddress)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetServerAddrAndFlagOffForAdmin(out string ipAddress)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// All three poll-interval members throw, as do the three server-address members above, so
        /// polling cannot be configured through this wrapper.
        /// </summary>
        public ResultCode SetPollInterval(int pollInterval, bool pollEnabled)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetPollInterval(out int pollInterval, out bool pollServerIsEnabled)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetPollIntervalAndFlagOffForAdmin(out int pollInterval, out bool pollServerIsEnabled)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetConfigApplicationInfo(ConfigApplication info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetFiveFieldsCoded(string[] fieldstate, string[] fielddefault)
        {
            // The two arrays are passed through unchanged; any check that their lengths match is
            // left to the communication manager.
            return UpAgentCommunicationManager.Instance.SetFiveFieldsCoded(fieldstate, fielddefault, _ipAddress);
        }

        /// <summary>
        /// Five-field codes are write-only here. SetFiveFieldsCoded forwards, while this getter,
        /// GetFieldValueFromFiveFieldText and CreateFiveFieldTextFile throw.
        /// </summary>
        public ResultCode GetFiveFieldsCoded(out string[] fieldstate, out string[] fielddefault)
        {
            throw new NotImplementedException();
        }

        public bool GetFieldValueFromFiveFieldText(out string[] fatr, out string[] fdef)
        {
            throw new NotImplementedException();
        }

        public ResultCode CreateFiveFieldTextFile(OfficerInfo info, string[] fatr, string[] fdef)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetProgramedRecordInfo(ProgramedRecordInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetProgramedRecordInfo(out ProgramedRecordInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetGPIInfo(GPIInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetGPIInfo(out GPIInfo info)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsGPIInfoValidate returns bool but throws like its neighbours, so it cannot serve as a
        /// pre-check before a set call.
        /// </summary>
        public bool IsGPIInfoValidate(GPIInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetGPOInfo(GPOInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetGPOInfo(out GPOInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetOSDInfo(OSDInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetOSDInfo(out OSDInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetCameraInfo(CameraInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetCameraInfo(out CameraInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetRadarGunInfo(RadarGunInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetRadarGunInfo(out RadarGunInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetGPSInfo(GPSInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetGPSInfo(out GPSInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetNetworkInfo(NetworkInfo info)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The dhcp flag is never read because the method throws first.
        /// </summary>
        public ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetOfficerInfo(OfficerInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetDefaultInfo(DefaultInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetDefaultInfo(out DefaultInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetVideoAllocationInfo(VideoAllocationInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetVideoAllocationInfo(out VideoAllocationInfo info)
        {
            throw new NotImplementedException();
        }

        public bool IsVideoAllocationInfoValidate(VideoAllocationInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetAudioAllocationInfo(AudioAllocationInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetAudioAllocationInfo(out AudioAllocationInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetWLANInfo(WLANInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetWLANInfo(out WLANInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetSystemInfo(out SystemInfo info)
        {
            // The out value comes from the communication manager; callers should check the
            // returned ResultCode before using it.
            return UpAgentCommunicationManager.Instance.GetSystemInfo(out info, _ipAddress);
        }

        /// <summary>
        /// GetSystemInfo is the only system-level query that forwards; GetServiceInfo throws.
        /// </summary>
        public ResultCode GetServiceInfo(out ServiceInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SynchronizeTime(bool ajustTimeZone)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// DeleteAllFiles, FormatMedia, FactoryDefault and ClearPersonalInformation all throw, so
        /// none of these device-wide operations can be triggered through this wrapper.
        /// </summary>
        public ResultCode DeleteAllFiles()
        {
            throw new NotImplementedException();
        }

        public ResultCode FormatMedia(string slot)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// USB save and restore both throw. SaveServiceLog is the only member with an out file path
        /// that forwards.
        /// </summary>
        public ResultCode SaveConfigToUSB(string dstFolder, out string dstFilePath)
        {
            throw new NotImplementedException();
        }

        public ResultCode RestoreConfigFromUSB(string srcFilePath)
        {
            throw new NotImplementedException();
        }

        public ResultCode FactoryDefault()
        {
            throw new NotImplementedException();
        }

        public ResultCode ClearPersonalInformation()
        {
            throw new NotImplementedException();
        }

        public ResultCode DetectVideoChannel(out SwitchValue[] on_off)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterAdmin()
        {
            throw new NotImplementedException();
        }

        public ResultCode ExportRecorderSettingForBE(object[] items, string dstFile)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterRadarGun(string[] srcFilePath)
        {
            throw new NotImplementedException();
        }

        public ResultCode UpdateVPUFirmware(string srcFilePath)
        {
            throw new NotImplementedException();
        }

        public ResultCode SaveServiceLog(string dstFolder, out string dstFilePath)
        {
            // dstFilePath is assigned by the communication manager; this wrapper adds nothing to
            // it.
            return UpAgentCommunicationManager.Instance.SaveServiceLog(dstFolder, out dstFilePath, _ipAddress);
        }

        /// <summary>
        /// Service logs can be saved through this wrapper but not deleted.
        /// </summary>
        public ResultCode DeleteServiceLog()
        {
            throw new NotImplementedException();
        }

        public ResultCode GetAdminInfo(string srcFilePath, out AdminInfo info, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterClassify(ClassifyTagList list)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterClassify(string srcFilePath, out string errMsg)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The three GetClassifyTagList overloads here and the two-out overload further down all
        /// throw. Classify tags sent through RegisterClassify(list, defTag) therefore cannot be
        /// read back through this wrapper.
        /// </summary>
        public ResultCode GetClassifyTagList(out ClassifyTagList tagList)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetClassifyTagList(string srcFilePath, out ClassifyTagList tagList, out DefaultClassifyTag defaultClassify, out string errMsg)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every form of CFN rule reading throws, including GetCFNRuleFile(out CFNRule) below.
        /// Rules reach the agent only through RegisterCFNRule(ref, appname).
        /// </summary>
        public ResultCode GetCFNRuleFile(string path, out CFNRule rule, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetCFNRuleInfo(CFNRule rule, out System.Collections.Generic.List<Info> infoList, out string errMsg)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both RegisterOfficer overloads throw, and so do both GetOfficerList overloads. Officer
        /// data reaches the agent here only through LoadOfficerList(bool, bool).
        /// </summary>
        public ResultCode RegisterOfficer(OfficerNameList nameList)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterOfficer(string srcFilePath, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetOfficerList(out OfficerNameList nameList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// max is never read, since the method throws on entry.
        /// </summary>
        public ResultCode GetOfficerList(string srcFilePath, out OfficerNameList nameList, out string errMsg, int max)
        {
            throw new NotImplementedException();
        }

        public ResultCode LoadOfficerList(bool isDynamicUpdate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only this two-argument overload is forwarded; LoadOfficerList(bool) throws, so callers
        /// must pass forceIdle explicitly.
        /// </summary>
        public ResultCode LoadOfficerList(bool isDynamicUpdate, bool forceIdle)
        {
            // isDynamicUpdate and forceIdle go to the manager in the order received, followed by
            // the address. Swapping the two bools at the call site would still compile but would
            // change what the manager is asked to do.
            return UpAgentCommunicationManager.Instance.LoadOfficerList(isDynamicUpdate, forceIdle, _ipAddress);
        }

        /// <summary>
        /// None of the four RegisterField and GetFieldList overloads forwards. SetFieldName further
        /// down is the only field-related member that reaches the agent.
        /// </summary>
        public ResultCode RegisterField(int fieldNo, FieldList fields)
        {
            throw new NotImplementedException();
        }

        public ResultCode RegisterField(int fieldNo, string path, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetFieldList(int fieldNo, out FieldList fields)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetFieldList(int fieldNo, string path, out FieldList fields, out string errMsg)
        {
            throw new NotImplementedException();
        }

        public ResultCode SendFileToVpu(string path, string url)
        {
            // Unlike most forwarded calls, this takes both a caller-supplied url and the wrapper's
            // own address, and both are passed on unchanged.
            return UpAgentCommunicationManager.Instance.SendFileToVpu(path, url, _ipAddress);
        }

        /// <summary>
        /// RegisterConfigData and GetConfigDirectory both throw. The wrapper keeps no directory of
        /// its own; its only field is the address.
        /// </summary>
        public ResultCode RegisterConfigData()
        {
            throw new NotImplementedException();
        }

        public string GetConfigDirectory()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The disable list cannot be applied to the agent through this wrapper.
        /// </summary>
        public ResultCode ForceDisableSetting(System.Collections.Generic.List<string> disableSettings)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetLastErrorLog(out LastErrorLog[] lastError)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This returns void, so a caller sees failure only as the thrown exception.
        /// </summary>
        public void SetClassifyMaxCount(int maxCount)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Forwarded with the same arguments as SetListFileNoEncodeForAES; the two differ only in
        /// which communication manager method handles the file.
        /// </summary>
        public ResultCode SetListFile(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            // The path, fileType and keyFlag go through unchanged. The wrapper does not check that
            // path exists or that the enum values fit together before forwarding.
            return UpAgentCommunicationManager.Instance.SetListFile(path, aplName, fileType, keyFlag, _ipAddress);
        }

        public ResultCode SetListFileNoEncodeForAES(string path, AppliName aplName, FileType fileType, bool keyFlag)
        {
            return UpAgentCommunicationManager.Instance.SetListFileNoEncodeForAES(path, aplName, fileType, keyFlag, _ipAddress);
        }

        /// <summary>
        /// Reading a list file back is not supported here, so list files travel one way only, to
        /// the agent.
        /// </summary>
        public ResultCode GetListFile(AppliName aplName, FileType fileType, bool keyFlag, out string localPath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// StartRemoteUpdate and FESettingUpdate take the same arguments but go to different
        /// communication manager methods, so swapping them changes what the agent does.
        /// </summary>
        public ResultCode StartRemoteUpdate(string path, AppliName aplName)
        {
            // The manager's ResultCode is returned directly. Whether the agent has finished the
            // update by the time this returns is decided by the manager, not by this method.
            return UpAgentCommunicationManager.Instance.StartRemoteUpdate(path, aplName, _ipAddress);
        }

        public ResultCode FESettingUpdate(string path, AppliName aplName)
        {
            return UpAgentCommunicationManager.Instance.FESettingUpdate(path, aplName, _ipAddress);

        }

        /// <summary>
        /// Neither GetVpuInfo overload forwards, so forceGet makes no difference. VPU settings are
        /// also not written here, because SetVpuInfo throws.
        /// </summary>
        public ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetVpuInfo(out VPUSettingData vpuData, bool vpuGetFlag, bool feGetFlag, bool forceGet)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The agent has no lid notification to skip, so skipLidNotify changes nothing.
        /// </summary>
        public ResultCode StartRemoteUpdate(string path, AppliName aplName, bool skipLidNotify)
        {
            // This delegates to the two-argument StartRemoteUpdate on the same object, not to the
            // manager directly, so a change to that method also changes this overload.
            return StartRemoteUpdate(path, aplName);
        }

        public ResultCode SetVpuInfo(object[] eachInfo, ConfigApplication configData)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// All four XML members throw, for both the standard and the extra configuration XML.
        /// </summary>
        public ResultCode SetConfigXML(string xmlData)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetConfigXML(string desTag, out string getXmlData)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetExtraConfigXML(string desTag, out string getXmlData)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetExtraConfigXML(string xmlData)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetAudioMuteAllOff(AudioAllocationInfo audioInfo)
        {
            // The whole AudioAllocationInfo is passed on, yet Set/GetAudioAllocationInfo throw
            // here. The caller must therefore build this value without reading it from the agent
            // through this wrapper.
            return UpAgentCommunicationManager.Instance.SetAudioMuteAllOff(audioInfo, _ipAddress);
        }

        public ResultCode SetCameraIRModeToInit(DefaultInfo defaultInfo)
        {
            // A DefaultInfo is required even though GetDefaultInfo throws. As with
            // SetAudioMuteAllOff, the value has to come from somewhere other than this wrapper.
            return UpAgentCommunicationManager.Instance.SetCameraIRModeToInit(defaultInfo, _ipAddress);
        }




        /// <summary>
        /// Only this two-argument overload is forwarded; the other RegisterClassify overloads
        /// throw, so a DefaultClassifyTag must always be supplied.
        /// </summary>
        public ResultCode RegisterClassify(ClassifyTagList list, DefaultClassifyTag defTag)
        {
            // list and defTag are passed unchanged, so any null argument is left for the manager
            // to handle.
            return UpAgentCommunicationManager.Instance.RegisterClassify(list, defTag, _ipAddress);
        }
        public ResultCode GetClassifyTagList(out ClassifyTagList tagList, out DefaultClassifyTag defTag)
        {
            throw new NotImplementedException();
        }
        public ResultCode GetDefaultClassifyTag(out DefaultClassifyTag defTag)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// defTag is taken by ref, but the method throws before writing anything, so the caller's
        /// value never changes.
        /// </summary>
        public ResultCode SetDefaultClassifyTag(ref DefaultClassifyTag defTag)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// rule is passed by ref, so changes the communication manager makes to it reach the
        /// caller; the overload without appname throws.
        /// </summary>
        public ResultCode RegisterCFNRule(ref CFNRule rule, AppliName appname)
        {
            return UpAgentCommunicationManager.Instance.RegisterCFNRule(ref rule, appname, _ipAddress);
        }
        public ResultCode RegisterCFNRule(ref CFNRule rule)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetCFNRuleFile(out CFNRule rule)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetFieldName(string fieldnameFile)
        {
            // fieldnameFile is forwarded as given; the wrapper neither opens nor checks it.
            return UpAgentCommunicationManager.Instance.SetFieldName(fieldnameFile, _ipAddress);
        }

        /// <summary>
        /// No retry limit is stored on the wrapper, whose only field is _ipAddress, and this setter
        /// throws.
        /// </summary>
        public void SetDownloadListFileRetryMax(int max)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// LockAppFirm, UnLockAppFirm, DeleteAppFirmInVpu and CheckAppFirmSize all go to the same
        /// agent address; any ordering between them is up to the caller and the communication
        /// manager, since none is enforced here.
        /// </summary>
        public ResultCode LockAppFirm(string ClientType)
        {
            // Lock and unlock each take a type string. Nothing here checks that the string given
            // to UnLockAppFirm matches the one given to LockAppFirm.
            return UpAgentCommunicationManager.Instance.LockAppFirm(ClientType, _ipAddress);
        }

        public ResultCode UnLockAppFirm(string Type)
        {
            return UpAgentCommunicationManager.Instance.UnLockAppFirm(Type, _ipAddress);
        }

        public ResultCode DeleteAppFirmInVpu()
        {
            // Only the stored address is sent. Unlike the lock and unlock calls, there is no type
            // argument to narrow what is deleted.
            return UpAgentCommunicationManager.Instance.DeleteAppFirmInVpu(_ipAddress);
        }


        public ResultCode CheckAppFirmSize(long FileSize)
        {
            // FileSize is passed without a range check, so zero or negative sizes reach the
            // manager unchanged.
            return UpAgentCommunicationManager.Instance.CheckAppFirmSize(FileSize, _ipAddress);
        }

        /// <summary>
        /// Returns a raw long rather than a ResultCode, so a failure can only appear through
        /// whatever value the communication manager returns.
        /// </summary>
        public long CalculateCapacity(string FolderPath)
        {
            return UpAgentCommunicationManager.Instance.CalculateCapacity(FolderPath, _ipAddress);
        }

        public ResultCode GetCameraFirmInfo(out CameraFirmDetailInfo[] camInfo)
        {
            // camInfo is filled by the manager. On a failure code, its contents are whatever the
            // manager assigned.
            return UpAgentCommunicationManager.Instance.GetCameraFirmInfo(out camInfo, _ipAddress);
        }

        /// <summary>
        /// Camera firmware progress and completion are not handled here; only GetCameraFirmInfo is
        /// forwarded.
        /// </summary>
        public void FinishedCamVup(CameraVersionUpFinishType FinishType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The return type is ushort, so a caller expecting a time value gets the exception
        /// instead.
        /// </summary>
        public ushort GetTimeCamVUP()
        {
            throw new NotImplementedException();
        }

        public void UpdateCamFirmware(string[] FilePath)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The BWC, trigger filter and permission members all throw, so none of these settings
        /// reach the agent through this wrapper.
        /// </summary>
        public ResultCode GetBWCFEInfo(out BWCFEInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetBWCFEInfo(BWCFEInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetBWCModeInfo(out BWCModeInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetBWCModeInfo(BWCModeInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetTriggerFilterInfo(out TriggerFilterInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetTriggerFilterInfo(TriggerFilterInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode GetPermissionRuleFile(out Permission permission)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Always returns true without reading localPath. It is virtual, so a subclass can replace
        /// this result.
        /// </summary>
        public virtual bool isPlainOfficerList(string localPath)
        {
            return true;
        }
        /// <summary>
        /// The UDE mode and SSD members throw in both directions, and so does SetModeUDE.
        /// </summary>
        public ResultCode GetUDEModeInfo(out UDEModeInfo info)
        {
            throw new NotImplementedException();
        }
        public ResultCode SetUDEModeInfo(UDEModeInfo info)
        {
            throw new NotImplementedException();
        }

        public ResultCode SetSSDInfo(SSDInfo info)
        {
            throw new NotImplementedException();
        }
        public ResultCode GetSSDInfo(out SSDInfo info)
        {
            throw new NotImplementedException();
        }
        public ResultCode SetModeUDE(bool mode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FullFormatMedia and VSDoFormatASyncResult return void, so callers get the exception
        /// rather than a ResultCode.
        /// </summary>
        public void FullFormatMedia(string slot, int timeoutms)
        {
            throw new NotImplementedException();
        }

        public void VSDoFormatASyncResult(ResultCode result)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// SSL settings can be neither set nor read through this wrapper.
        /// </summary>
        public ResultCode SetSSLInfo(SSLInfo info)
        {
            throw new NotImplementedException();
        }
        public ResultCode GetSSLInfo(out SSLInfo info)
        {
            throw new NotImplementedException();
        }
    }
}
