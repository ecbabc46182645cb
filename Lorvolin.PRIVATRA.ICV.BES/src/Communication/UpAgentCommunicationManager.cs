/*
 * Wraps two remote agent clients behind one process-wide object so the rest of the program can
 * call them as ordinary methods. Each public method packs its arguments and the target IP address
 * into a request object, then passes it with the remote method's name to callVpuControl or
 * callUpAgent. Those helpers build a fresh client bound to "localhost" and 0 for every call and
 * invoke the named method by reflection. Most methods that return ResultCode copy reply data into
 * out or ref arguments only when the result is NOTICE_OK, while the upload-side methods copy reply
 * fields without checking ControlResult. No client or connection is kept between calls; the only
 * shared state is the singleton and the CommunicationError event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Request;
using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;
using Lorvolin.PRIVATRA.ICV.Authentication;

namespace Lorvolin.PRIVATRA.ICV.BES.Communication
{
    public class UpAgentCommunicationManager
    {
        /// <summary>
        /// Handler shape that takes StopEventArgs by ref, so a handler could replace the argument
        /// object that the raising code then reads back.
        /// </summary>
        public delegate void StopEventHandler(object sender, ref StopEventArgs e);

        /// <summary>
        /// Created by the static initialiser when the type is first used; with the private
        /// constructor below, every caller of Instance gets this same object.
        /// </summary>
        private static UpAgentCommunicationManager _instance = new UpAgentCommunicationManager();

        /// <summary>
        /// Raised only through OnCommunicationError and always with EventArgs.Empty, so subscribers
        /// learn that a failure happened but not which call or address caused it.
        /// </summary>
        public event EventHandler CommunicationError;

        /// <summary>
        /// Raises CommunicationError when at least one handler is attached. args.result is set to
        /// false just before it is tested, so the inner check passes whenever a handler exists.
        /// Every exception is caught and dropped, including one thrown by a subscriber; in that
        /// case the remaining handlers in the multicast list are not called and the caller never
        /// sees the error.
        /// </summary>
        protected void OnCommunicationError()
        {
            try
            {
                StopEventArgs args = new StopEventArgs();
                args.result = false;
                // イベントが登録されてたら呼び出す
                if (CommunicationError != null)
                    if (args.result == false)
                        CommunicationError(this, EventArgs.Empty);
            }
            catch { }
        }

        /// <summary>
        /// Returns the eagerly created object; there is no lazy creation and no locking on this
        /// path.
        /// </summary>
        public static UpAgentCommunicationManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Private so that _instance stays the only instance. It sets up nothing, because each
        /// remote call builds its own client.
        /// </summary>
        private UpAgentCommunicationManager()
        {
        }

        /// <summary>
        /// Forwards a client-side error notification to this class's own CommunicationError event
        /// through OnCommunicationError.
        /// </summary>
        private void _upAgentClient_CommunicationError(object sender, EventArgs e)
        {
            OnCommunicationError();
        }

        /// <summary>
        /// Shared path for the VPU control calls. It builds a new VpuControlInterfaceClient, looks
        /// up the public method whose name equals methodname, and invokes it with the request as
        /// its only argument. A misspelt name makes GetMethod return null, so Invoke then throws
        /// NullReferenceException, and an exception raised inside the invoked method arrives
        /// wrapped in TargetInvocationException. The reply is cast with as, so a return value that
        /// is not a ResponseBase becomes null; callers that then read VpuControlResult fail with
        /// NullReferenceException.
        /// </summary>
        private ResponseBase callVpuControl(string methodname, VpuControlRequest request)
        {
            VpuControlInterfaceClient _upAgentClient = new VpuControlInterfaceClient("localhost", 0);
            return _upAgentClient.GetType().GetMethod(methodname).Invoke(_upAgentClient, new object[] { request }) as ResponseBase;
        }

        /// <summary>
        /// Sends the view control and connection settings to the remote CreateObject. Unlike the
        /// other VPU calls, it checks the transport-level Result rather than VpuControlResult.
        /// </summary>
        public ResponseBase CreateObject(System.Windows.Forms.Control view, string evVersion,
                          string systemName, string ipAddress, int port, int reserve,
                          VpuType vpuVersion)
        {
            ResponseBase result;
            CreateObjectRequest request = new CreateObjectRequest()
            {
                View = view,
                EvVersion = evVersion,
                SystemName = systemName,
                IpAddress = ipAddress,
                Port = port,
                Reserve = reserve,
                VpuVersion = vpuVersion
            };
            result = callVpuControl("CreateObject", request);
            // Any value other than WCF_COMM_OK turns into a TargetException, so callers see this
            // failure as an exception rather than as a returned code.
            if (result.Result != ErrorId.WCF_COMM_OK)
            {
                throw new System.Reflection.TargetException();
            }
            return result;        // Upagentの場合エラーコードを返す必要がないのでそのまま引き渡す
        }

        public ResultCode ChangeMode(InternalMode mode, string ipAddress)
        {
            ChangeModeRequest request = new ChangeModeRequest()
            {
                NewMode = mode,
                IpAddress = ipAddress
            };
            // The direct cast throws InvalidCastException if the reply has another type. The
            // remote VpuControlResult is then returned unchanged, with no local interpretation.
            VpuControlResponse response = (VpuControlResponse)callVpuControl("ChangeMode", request);

            return response.VpuControlResult;
        }

        public ResultCode GetSystemInfo(out SystemInfo sysInfo, string ipadress)
        {
            // Preset so the out value is defined on every path. It stays null unless the remote
            // side reports NOTICE_OK, in which case response.Info is converted with ToSystemInfo.
            sysInfo = null;
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipadress
            };
            GetSystemInfoResponse response = (GetSystemInfoResponse)callVpuControl("GetSystemInfo", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                sysInfo = response.Info.ToSystemInfo();
            }
            return response.VpuControlResult;
        }


        /// <summary>
        /// Bypasses callVpuControl. The request and a freshly built client go to
        /// ExtendCommandManager.DivideExtendCommand, and whatever object that returns is passed
        /// back to the caller as is.
        /// </summary>
        public object ExtendCommand(int id, object param, string ipAddress)
        {
            object result;
            ExtendCommandRequest request =
                new ExtendCommandRequest()
                {
                    IpAddress = ipAddress,
                    Id = id,
                    Param = param
                };
            VpuControlInterfaceClient _upAgentClient = new VpuControlInterfaceClient("localhost", 0);
            ExtendCommandManager Ecd = new ExtendCommandManager();
            result = Ecd.DivideExtendCommand(_upAgentClient, request);  // ツールのファイル分割送信プロセスで
                                                                        // BES-VPUコントロールのオブジェクトが必要なため、引数で渡して使用する
                                                                        // OLTでIVpuControlを使用していたことと同様
            return (result);
        }

        public ResultCode GetUrlList(int slotNo, out StreamFiles[] list, SortType sort, string ipAddress)
        {
            // list stays null unless the result is NOTICE_OK, so null here means failure, not an
            // empty slot.
            list = null;
            GetUrlListRequest request =
                new GetUrlListRequest()
                {
                    SlotNo = slotNo,
                    Sort = sort,
                    IpAddress = ipAddress
                };
            GetUrlListResponse response = (GetUrlListResponse)callVpuControl("GetUrlList", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                List<StreamFiles> fileslist = new List<StreamFiles>();
                // Each wire-format _StreamFiles entry is converted with ToStreamFiles, then
                // wrapped in a new StreamFiles built from that result, in reply order.
                foreach (UpAgentInterface.Data.Response._StreamFiles file in response.ContentsList)
                {
                    StreamFiles info = file.ToStreamFiles();
                    fileslist.Add(new StreamFiles(info));
                }
                // An empty ContentsList produces an empty array rather than null, which lets
                // callers tell "no files" apart from a failed call.
                list = fileslist.ToArray();
            }
            return response.VpuControlResult;
        }

        public ResultCode GetFileSize(string url, out long size, string ipAddress)
        {
            // size reads as 0 after any failed call, which looks the same as an empty file, so
            // callers should check the returned code before trusting it.
            size = 0;
            GetFileSizeRequest request = new GetFileSizeRequest()
            {
                Url = url,
                IpAddress = ipAddress
            };
            GetFileSizeResponse response = (GetFileSizeResponse)callVpuControl("GetFileSize", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                size = response.Size;
            }
            return response.VpuControlResult;
        }

        public ResultCode GetMetaInfo(string url, ref MetaInfo info, string ipAddress)
        {
            // info travels both ways. The caller's object goes out in the request and is replaced
            // by response.Info only on NOTICE_OK; on any other result the caller keeps the object
            // it passed in.
            GetMetaInfoRequest request = new GetMetaInfoRequest()
            {
                Url = url,
                Info = info,
                IpAddress = ipAddress
            };
            GetMetaInfoResponse response = (GetMetaInfoResponse)callVpuControl("GetMetaInfo", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                info = response.Info;
            }
            return response.VpuControlResult;
        }


        public ResultCode GetCameraFirmInfo(out CameraFirmDetailInfo[] camInfo, string ipAddress)
        {
            // camInfo stays null unless the result is NOTICE_OK. On success, each
            // _CameraFirmDetailInfo is converted with ToCamInfo and kept in reply order, so an
            // empty reply gives an empty array.
            camInfo = null;
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress
            };
            GetCameraFirmInfoResponse response = (GetCameraFirmInfoResponse)callVpuControl("GetCameraFirmInfo", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                List<CameraFirmDetailInfo> camInfoList = new List<CameraFirmDetailInfo>();
                foreach (UpAgentInterface.Data.Response._CameraFirmDetailInfo info in response.CamInfos)
                {
                    CameraFirmDetailInfo cam = info.ToCamInfo();
                    camInfoList.Add(cam);
                }
                camInfo = camInfoList.ToArray();
            }
            return response.VpuControlResult;
        }


        public ResultCode SaveServiceLog(string dstFolder, out string dstFilePath, string ipAddress)
        {
            // dstFilePath is null on every non-NOTICE_OK result; on success it holds
            // response.DstFilePath exactly as the remote side sent it.
            dstFilePath = null;
            SaveServiceLogRequest request = new SaveServiceLogRequest()
            {
                DstFolder = dstFolder,
                IpAddress = ipAddress
            };
            SaveServiceLogResponse response = (SaveServiceLogResponse)callVpuControl("SaveServiceLog", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                dstFilePath = response.DstFilePath;
            }
            return response.VpuControlResult;
        }


        /// <summary>
        /// Returns the remote VpuControlResult with no local checks. SetListFileNoEncodeForAES
        /// below builds the same SetListFileRequest with the same fields and differs only in the
        /// remote method name.
        /// </summary>
        public ResultCode SetListFile(string path, AppliName aplName, FileType fileType, bool keyFlag, string ipAddress)
        {
            SetListFileRequest request = new SetListFileRequest()
            {
                Path = path,
                AplName = aplName,
                Type = fileType,
                KeyFlag = keyFlag,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetListFile", request);

            return response.VpuControlResult;
        }

        public ResultCode RegisterCFNRule(ref CFNRule rule, AppliName appname, string ipAddress)
        {
            // rule is sent with the request, and on failure the caller's rule is left untouched;
            // only NOTICE_OK replaces it with the remote copy.
            RegisterCFNRuleRequest request = new RegisterCFNRuleRequest()
            {
                Rule = rule,
                AppName = appname,
                IpAddress = ipAddress,
            };
            RegisterCFNRuleResponse response = (RegisterCFNRuleResponse)callVpuControl("RegisterCFNRule", request);
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                // ruleの設定値を代入する
                rule = response.Rule;
            }
            return response.VpuControlResult;
        }

        public ResultCode SetAdminInfo(AdminInfo info, string ipAddress)
        {
            SetAdminInfoRequest request = new SetAdminInfoRequest()
            {
                Info = info,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetAdminInfo", request);

            return response.VpuControlResult;
        }

        /// <summary>
        /// The reply is discarded, so a remote result code never reaches the caller; only
        /// exceptions thrown by the reflection call do.
        /// </summary>
        public void SetVpuUR(bool isVpuUR, string ipAddress)
        {
            SetVpuURRequest request = new SetVpuURRequest()
            {
                IsVpuUR = isVpuUR,
                IpAddress = ipAddress
            };
            callVpuControl("SetVpuUR", request);
            return;
        }

        public ResultCode SendFileToVpu(string path, string url, string ipAddress)
        {
            SendFileToVpuRequest request = new SendFileToVpuRequest()
            {
                Path = path,
                Url = url,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SendFileToVpu", request);

            return response.VpuControlResult;
        }


        public ResultCode RegisterClassify(ClassifyTagList list, DefaultClassifyTag defTag,
            string ipAddress)
        {
            RegisterClassifyRequest request =
                new RegisterClassifyRequest()
                {
                    List = list,
                    DefaultTag = defTag,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("RegisterClassify", request);

            return response.VpuControlResult;
        }

        public ResultCode StartRemoteUpdate(string path, AppliName aplName, string ipAddress)
        {
            StartRemoteUpdateRequest request =
                new StartRemoteUpdateRequest()
                {
                    Path = path,
                    AplName = aplName,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("StartRemoteUpdate", request);

            return response.VpuControlResult;
        }

        public ResultCode FESettingUpdate(string path, AppliName aplName, string ipAddress)
        {
            FESettingUpdateRequest request =
                new FESettingUpdateRequest()
                {
                    Path = path,
                    AplName = aplName,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("FESettingUpdate", request);

            return response.VpuControlResult;
        }


        public ResultCode SetCameraIRModeToInit(DefaultInfo defaultInfo, string ipAddress)
        {
            // The request field takes a DefaultInfoVer25, so defaultInfo is cast first. A value
            // that cannot be cast makes this line throw before anything is sent.
            DefaultInfoVer25 defaultInfoVer25 = (DefaultInfoVer25)defaultInfo;
            SetCameraIRModeToInitRequest request = new SetCameraIRModeToInitRequest()
            {
                DefaultInfo = defaultInfoVer25,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetCameraIRModeToInit", request);

            return response.VpuControlResult;
        }

        public ResultCode SetFiveFieldsCoded(string[] fieldstate, string[] fielddefault,
                                                    string ipAddress)
        {
            SetFiveFieldsCodedRequest request = new SetFiveFieldsCodedRequest()
            {
                FieldState = fieldstate,
                FieldDefault = fielddefault,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetFiveFieldsCoded", request);

            return response.VpuControlResult;
        }


        /// <summary>
        /// Calls RegisterCallback directly on a new client rather than through callVpuControl, and
        /// ignores any value it returns. Only the IP address goes into the request.
        /// </summary>
        public void RegisterCallback(NotifyDelegate callback, string ipAddress)
        {
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress
            };
            VpuControlInterfaceClient _upAgentClient = new VpuControlInterfaceClient("localhost", 0);
            _upAgentClient.RegisterCallback(request);
            return;
        }

        public ResultCode LoadOfficerList(bool isDynamicUpdate, bool forceIdle, string ipAddress)
        {
            LoadOfficerListRequest request = new LoadOfficerListRequest()
            {
                IsDynamicUpdate = isDynamicUpdate,
                ForceIdle = forceIdle,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("LoadOfficerList", request);

            return response.VpuControlResult;
        }


        public ResultCode SetListFileNoEncodeForAES(string path, AppliName aplName, FileType fileType,
                                                    bool keyFlag, string ipAddress)
        {
            SetListFileRequest request = new SetListFileRequest()
            {
                Path = path,
                AplName = aplName,
                Type = fileType,
                KeyFlag = keyFlag,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetListFileNoEncodeForAES", request);

            return response.VpuControlResult;
        }

        public ResultCode SetAudioMuteAllOff(AudioAllocationInfo audioInfo, string ipAddress)
        {
            // audioInfo is cast to AudioAllocationInfoVer25 and wrapped in the wire type
            // _AudioAllocationInfo. A value that cannot be cast throws while the request is being
            // built, before the remote call.
            SetAudioMuteAllOffRequest request = new SetAudioMuteAllOffRequest()
            {
                AudioInfo = new _AudioAllocationInfo((AudioAllocationInfoVer25)audioInfo),
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetAudioMuteAllOff", request);

            return response.VpuControlResult;
        }

        public ResultCode SetFieldName(string fieldnameFile, string ipAddress)
        {
            SetFieldNameRequest request =
                new SetFieldNameRequest()
                {
                    FieldNameFile = fieldnameFile,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("SetFieldName", request);

            return response.VpuControlResult;
        }


        public ResultCode LockAppFirm(string clientType, string ipAddress)
        {
            LockAppFirmRequest request =
                new LockAppFirmRequest()
                {
                    ClientType = clientType,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("LockAppFirm", request);

            return response.VpuControlResult;
        }

        /// <summary>
        /// Builds the same LockAppFirmRequest as LockAppFirm; only the remote method name decides
        /// whether the lock is taken or released.
        /// </summary>
        public ResultCode UnLockAppFirm(string clientType, string ipAddress)
        {
            LockAppFirmRequest request =
                new LockAppFirmRequest()
                {
                    ClientType = clientType,
                    IpAddress = ipAddress
                };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("UnLockAppFirm", request);

            return response.VpuControlResult;
        }

        public ResultCode DeleteAppFirmInVpu(string ipAddress)
        {
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress,
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("DeleteAppFirmInVpu", request);

            return response.VpuControlResult;
        }

        public ResultCode DeleteFile(string[] urls, string ipAddress)
        {

            DeleteFileRequest request = new DeleteFileRequest()
            {
                Urls = urls,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("DeleteFile", request);

            return response.VpuControlResult;
        }

        public ResultCode StartImporting(string[] url, string[] localPaths,
            out object handle,
            string ipAddress)
        {
            // Convenience overload that forwards with boPreRead set to false.
            return StartImporting( url, localPaths, false, out handle, ipAddress);
        }

        public ResultCode StartImporting(string[] url, string[] localPaths,  bool boPreRead, out object handle,
            string ipAddress)
        {
            StartImportingRequest request = new StartImportingRequest()
            {
                Url = url,
                LocalPaths = localPaths,
                IpAddress = ipAddress,
                boPreRead = boPreRead
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("StartImporting", request);


            // handle is set to null on every path, whatever the result, so the returned code is
            // the only outcome the caller receives.
            handle = null;

            return response.VpuControlResult;
        }

        public ResultCode GetLastBookmark(StreamFiles uploadFiles, IVpuControl vpuControl,
            ref long[] sizelist, out StreamFiles newFiles, string ipAddress)
        {
            newFiles = null;
            // uploadFiles is converted to the wire type _StreamFiles and sent together with the
            // caller's current sizelist.
            GetLastBookmarkRequest request = new GetLastBookmarkRequest()
            {
                UploadFiles = new UpAgentInterface.Data.Response._StreamFiles(uploadFiles),
                Sizelist = sizelist,
                IpAddress = ipAddress
            };
            GetLastBookmarkResponse response = (GetLastBookmarkResponse)callVpuControl("GetLastBookmark", request);

            // On NOTICE_OK, newFiles is converted back with ToStreamFiles and sizelist is replaced
            // by the returned array. Otherwise newFiles stays null and sizelist keeps the caller's
            // array.
            if (response.VpuControlResult == ResultCode.NOTICE_OK)
            {
                newFiles = response.NewFiles.ToStreamFiles();
                sizelist = response.SizeList;
            }

            return response.VpuControlResult;
        }

        public ResultCode CheckAppFirmSize(long fileSize, string ipAddress)
        {
            CheckAppFirmSizeRequest request = new CheckAppFirmSizeRequest()
            {
                FileSize = fileSize,
                IpAddress = ipAddress
            };
            VpuControlResponse response = (VpuControlResponse)callVpuControl("CheckAppFirmSize", request);
            return response.VpuControlResult;

        }

        public void DisposeVpuControl(string ipAddress)
        {
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress
            };

            // Same reflection call pattern as callVpuControl, but the reply is thrown away, so no
            // result code reaches the caller.
            VpuControlInterfaceClient _upAgentClient = new VpuControlInterfaceClient("localhost", 0);
            _upAgentClient.GetType().GetMethod("DisposeVpuControl").Invoke(_upAgentClient, new object[] { request });
        }
        /// <summary>
        /// Upload-side counterpart of callVpuControl. It creates a new UploadControlClient per
        /// call, finds the method by name, and invokes it with the request. A reply that is not an
        /// UploadControlResponse becomes null; the callers' casts pass that null on, and reading
        /// ControlResult or another field then throws NullReferenceException.
        /// </summary>
        private UploadControlResponse callUpAgent(string methodname, UploadControlRequest request)
        {
            UploadControlClient _uploadControlClient = new UploadControlClient("localhost", 0);
            return _uploadControlClient.GetType().GetMethod(methodname).Invoke(_uploadControlClient, new object[] { request }) as UploadControlResponse;
        }
        public UploadControlResult Initialize(string ipAddress, IoTAuthInfoCFG authInfo,
            out HardwareInfo hardwareInfo,
            out HardwareStatus hardwareStatus,
            out FormatStatus formatStatus)
        {
            InitializeResponse response = null;
            InitializeRequest request =
                new InitializeRequest()
                {
                    IpAddress = ipAddress,
                    AuthInfo = authInfo
                };
            // The cast throws InvalidCastException if the reply is a plain UploadControlResponse
            // instead of an InitializeResponse.
            response = (InitializeResponse)callUpAgent("Initialize", request);


            // The three outs are copied whatever ControlResult says, so after a failed call they
            // hold whatever the reply carries. Check the returned result before using them.
            hardwareInfo = response.HardwareInfo;
            hardwareStatus = response.HardwareStatus;
            formatStatus = response.FormatStatus;
            return response.ControlResult;
        }

        public UploadControlResult Disconnect(string ipAddress)
        {
            UploadControlRequest request =
                new UploadControlRequest()
                {
                    IpAddress = ipAddress
                };
            UploadControlResponse response = callUpAgent("Disconnect", request);

            return response.ControlResult;
        }

        public UploadControlResult SetBWCInfoForSetOfficer(string ipAddress, string id, string pwd,
            string first, string middle, string last,
            string field1, string field2, string field3, string field4, string field5)
        {
            // Maps the eleven string arguments one-to-one onto request fields, including the
            // officer password, and returns ControlResult without any local validation.
            SetBWCInfoForSetOfficerRequest request =
                new SetBWCInfoForSetOfficerRequest()
                {
                    IpAddress = ipAddress,
                    OfficerID = id,
                    OfficerPassword = pwd,
                    Officer_FirstName = first,
                    Officer_MiddleName = middle,
                    Officer_LastName = last,
                    Field1 = field1,
                    Field2 = field2,
                    Field3 = field3,
                    Field4 = field4,
                    Field5 = field5
                };
            UploadControlResponse response = callUpAgent("SetBWCInfoForSetOfficer", request);

            return response.ControlResult;
        }

        public UploadControlResult SyncTime(string ipAddress)
        {
            SyncTimeRequest request =
                new SyncTimeRequest()
                {
                    IpAddress = ipAddress
                };
            UploadControlResponse response = callUpAgent("SyncTime", request);

            return response.ControlResult;
        }

        public UploadControlResult UpdateFirmware(string path, string ipAddress)
        {
            UpdateFirmwareRequest request = new UpdateFirmwareRequest()
            {
                FirmwareFilePath = path,
                IpAddress = ipAddress
            };
            UploadControlResponse response = callUpAgent("UpdateFirmware", request);

            return (response.ControlResult);
        }

        public UploadControlResult DownloadAuditLog(string saveFolderPath, string ipAddress)
        {
            DownloadAuditLogRequest request = new DownloadAuditLogRequest()
            {
                SaveFolderPath = saveFolderPath,
                IpAddress = ipAddress
            };
            UploadControlResponse response = callUpAgent("DownloadAuditLog", request);

            return response.ControlResult;
        }

        public UploadControlResult UpdateSetting(string[] settingsFilePath, string ipAddress)
        {
            UpdateSettingRequest request = new UpdateSettingRequest()
            {
                IpAddress = ipAddress,
                SettingFilePath = settingsFilePath
            };
            UploadControlResponse response = callUpAgent("UpdateSetting", request);

            return response.ControlResult;
        }

        public UploadControlResult ReflectChanges(string ipAddress)
        {
            ReflectChangeRequest request = new ReflectChangeRequest()
            {
                IpAddress = ipAddress
            };
            UploadControlResponse response = callUpAgent("ReflectChanges", request);

            return response.ControlResult;
        }

        public UploadControlResult BwcRestart(string ipAddress)
        {
            BwcRestartRequest request = new BwcRestartRequest()
            {
                IpAddress = ipAddress
            };
            UploadControlResponse response = callUpAgent("BwcRestart", request);

            return response.ControlResult;
        }

        public UploadControlResult GetUploadContentsList(string ipAddress,
            out Contents[] contentsList)
        {
            GetUploadContentsListResponse response = null;
            GetUploadContentsListRequest request =
                new GetUploadContentsListRequest()
                {
                    IpAddress = ipAddress
                };
            response = (GetUploadContentsListResponse)callUpAgent("GetUploadContentsList", request);

            // contentsList is taken from the reply without checking ControlResult, so it holds
            // whatever the reply carries even when the call reports failure.
            contentsList = response.ContentsList;
            return response.ControlResult;
        }

        public UploadControlResult UpdateContentsSize(string ipAddress,
            ref Contents contents)
        {
            // Only contents.UniqueId is sent, so contents must not be null when this method is
            // called.
            UpdateContentsSizeRequest request =
                new UpdateContentsSizeRequest()
                {
                    IpAddress = ipAddress,
                    UniqueId = contents.UniqueId
                };
            UpdateContentsSizeResponse response = (UpdateContentsSizeResponse)callUpAgent("UpdateContentsSize", request);

            // The caller's object is replaced by response.Contents whatever ControlResult is, so
            // after a failure contents may no longer be the object that was passed in.
            contents = response.Contents;
            return response.ControlResult;
        }

        public UploadControlResult GetUnknownFileList(string ipAddress, out string[] unknownFileList)
        {
            GetUnknownFileListResponse response = null;
            GetUnknownFileListRequest request =
                new GetUnknownFileListRequest()
                {
                    IpAddress = ipAddress
                };
            response = (GetUnknownFileListResponse)callUpAgent("GetUnknownFileList", request);

            // Like GetUploadContentsList, the out array is copied without checking ControlResult.
            unknownFileList = response.UnknownFileList;
            return response.ControlResult;
        }

        public UploadControlResult GetUnknownFileSize(string ipAddress, string unknownFilePath, out long unknownFileSize)
        {
            GetUnknownFileSizeResponse response = null;
            GetUnknownFileSizeRequest request =
                new GetUnknownFileSizeRequest()
                {
                    IpAddress = ipAddress,
                    UnknownFilePath = unknownFilePath
                };
            response = (GetUnknownFileSizeResponse)callUpAgent("GetUnknownFileSize", request);

            // Copied without checking ControlResult, so after a failure the size is whatever the
            // reply holds and should not be trusted.
            unknownFileSize = response.UnknownFileSize;
            return response.ControlResult;
        }

        public UploadControlResult StartDownloadUnknownFile(string ipAddress, string saveFolderPath, string unknownFilePath)
        {
            // Sends the file path and the destination folder; the returned result reflects only
            // the start request, because this method does not wait for any download to finish.
            DownloadUnknownFileRequest request = new DownloadUnknownFileRequest()
            {
                IpAddress = ipAddress,
                UnknownFilePath = unknownFilePath,
                SaveFolderPath = saveFolderPath
            };
            UploadControlResponse response = callUpAgent("StartDownloadUnknownFile", request);

            return response.ControlResult;
        }

        public UploadControlResult StopDownloadUnknownFile(string ipAddress)
        {
            UploadControlRequest request = new UploadControlRequest()
            {
                IpAddress = ipAddress
            };
            UploadControlResponse response = callUpAgent("StopDownloadUnknownFile", request);

            return response.ControlResult;
        }

        public UploadControlResult DeleteUnknownFile(string ipAddress, string unknownFilePath)
        {
            DeleteUnknownFileRequest request = new DeleteUnknownFileRequest()
            {
                IpAddress = ipAddress,
                UnknownFilePath = unknownFilePath
            };
            UploadControlResponse response = callUpAgent("DeleteUnknownFile", request);

            return response.ControlResult;
        }

        public UploadControlResult DeleteUnknownEvent(string ipAddress, string unknownEventPath)
        {
            DeleteUnknownEventRequest request = new DeleteUnknownEventRequest()
            {
                IpAddress = ipAddress,
                UnknownEventPath = unknownEventPath
            };
            UploadControlResponse response = callUpAgent("DeleteUnknownEvent", request);

            return response.ControlResult;
        }

        public UploadControlResult FormatSD(string ipAddress)
        {
            FormatSDRequest request =
                new FormatSDRequest()
                {
                    IpAddress = ipAddress
                };
            UploadControlResponse response = callUpAgent("FormatSD", request);

            return response.ControlResult;
        }

        public InternalMode GetMode(string ipAddress)
        {
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress
            };
            // There is no result code on this path. A remote failure shows up only as whatever
            // Mode the reply holds, or as an exception from the reflection call or the cast.
            GetModeResponse response = (GetModeResponse)callVpuControl("GetMode", request);
            return response.Mode;
        }

        public VpuType GetVpuVersion(string ipAddress)
        {
            VpuControlRequest request = new VpuControlRequest()
            {
                IpAddress = ipAddress
            };
            // As with GetMode, the version is returned straight from the reply with no result
            // check.
            GetVpuVersionResponse response = (GetVpuVersionResponse)callVpuControl("GetVpuVersion", request);
            return response.VpuVersion;
        }

        public long CalculateCapacity(string folderPath, string ipAddress)
        {
            CalculateCapacityRequest request = new CalculateCapacityRequest()
            {
                FolderPath = folderPath,
                IpAddress = ipAddress
            };
            // Reuses GetFileSizeResponse as the reply type and returns its Size without checking
            // VpuControlResult, so the return value alone does not tell a failed call from a real
            // capacity.
            GetFileSizeResponse response = (GetFileSizeResponse)callVpuControl("CalculateCapacity", request);
            return response.Size;
        }

        public UploadControlResult StartDownloadContents(string ipAddress, Contents contents, string saveFolderPath, string fileExtension)
        {
            // Sends the whole Contents object, not just its UniqueId, together with the
            // destination folder and file extension.
            DownloadContentsRequest request = new DownloadContentsRequest()
            {
                IpAddress = ipAddress,
                Contents = contents,
                SaveFolderPath = saveFolderPath,
                FileExtension = fileExtension
            };
            UploadControlResponse response = callUpAgent("StartDownloadContents", request);
            return response.ControlResult;
        }

        public UploadControlResult StopDownloadContents(string ipAddress, Contents contents)
        {
            // StopDownloadContents and DeleteContents build the same ContentsRequest; only the
            // remote method name tells them apart.
            ContentsRequest request = new ContentsRequest()
            {
                IpAddress = ipAddress,
                Contents = contents
            };
            UploadControlResponse response = callUpAgent("StopDownloadContents", request);
            return response.ControlResult;
        }

        public UploadControlResult DeleteContents(string ipAddress, Contents contents)
        {
            ContentsRequest request = new ContentsRequest()
            {
                IpAddress = ipAddress,
                Contents = contents
            };
            UploadControlResponse response = callUpAgent("DeleteContents", request);
            return response.ControlResult;
        }

        public UploadControlResult UploadProgress(string ipAddress, string phase, int count)
        {
            // phase and count are passed through as given, and the only feedback is the returned
            // ControlResult.
            UploadProgressRequest request = new UploadProgressRequest()
            {
                IpAddress = ipAddress,
                Phase = phase,
                Count = count
            };
            UploadControlResponse response = callUpAgent("UploadProgress", request);
            return response.ControlResult;
        }
    }
}
