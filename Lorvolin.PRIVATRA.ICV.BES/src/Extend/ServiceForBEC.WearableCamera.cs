/*
 * Handles wearable-camera requests that arrive as packs on the service. ProcWCam maps each request
 * ID to a camera operation mode. It answers shift-change request and result IDs from the
 * remote-function queue. Other requests go through the remote camera object, which is created on
 * first use, and one result pack goes back over the connection. For camera-settings updates it
 * first checks the camera count against the license, then reconciles the machine database:
 * matching records get install records through RegistInstallInfo and a clock sync through
 * setTimer, and unmatched records are deleted. For info and status reads, remote results are
 * merged with database machine records, and any exception becomes an error pack that is sent and
 * then rethrown.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    using System;
    using Lorvolin.PRIVATRA.ICV.BES.Base;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
    using Lorvolin.PRIVATRA.ICV.BES.Local;
    using Lorvolin.PRIVATRA.ICV.BES.Communication;
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
    using Lorvolin.PRIVATRA.ICV.UpAgentInterface.Data.Response;
    using static RemoteObjectWCam.WearableCameraInfo;
    using BESRemoteFunctionResultData = Lorvolin.PRIVATRA.ICV.BES.Utility.BESRemoteFunctionResultData;
    using System.ServiceProcess;
    using static RemoteObjectWCam.WearableCameraInfo.LicenseInfo;
    using System.Globalization;
    using static RemoteObjectWCam.WearableCameraEnumInfo;

    internal partial class ServiceForBEC : BesDisposable, IServiceForBEC
    {

        /// <summary>
        /// The request ID comes from pack.PackID and the payload from the SendBECPack in
        /// pack.DataObject. sendPack stays null until some stage decides the answer, and each later
        /// stage runs only while it is still null. So the first stage that builds a pack ends
        /// processing, and that pack is what SendResult sends on com.
        /// </summary>
        protected void ProcWCam(ref SendDataPack pack, ref ITcpCom com)
        {
            // This check and the cast below run before the try block. So a null pack, or a
            // DataObject that is not a SendBECPack, throws to the caller without any error pack
            // being sent back.
            if (null == pack)
            {
                throw new Exception("Invalid param");
            }

            SendBECPack recvPack = (SendBECPack)pack.DataObject;
            RemoteObjectWCam.WearableCameraInfo.WCamPack wCamPack;
            // The mode defaults to GETINFO and param carries Additional unchanged. For the plain
            // camera modes, the remote object receives the client's payload as it arrived.
            wCamPack = new WCamPack();
            wCamPack.mode = WCAM_DATA.WCTYPE_GETINFO;
            wCamPack.param = recvPack.Additional;
            ProcID procID = (ProcID)pack.PackID;
            SendDataPack sendPack = null;
            WCamEventArgs eventArgs = null;
            Boolean retProc = false;
            IMachineManager machineMngr = null;

            try
            {
                // wcam is kept on the instance, so the remote camera object is created on the
                // first call and reused by every later call on this service.
                if (null == this.wcam)
                {
                    this.wcam = new BERemoteClassWCam();
                }

                // For the plain camera modes these branches only choose wCamPack.mode. The remote
                // call itself happens later, in the "Process BES" stage, because sendPack is still
                // null after them.
                if    (procID == ProcID.WCamKindGetInfo)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_GETINFO;
                }
                else if (procID == ProcID.WCamKindSetWCamInfo)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_SETWCAMINFO;
                }
                else if (procID == ProcID.WCamKindSetSubnetmask)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_SETSUBNETMASK;
                }
                else if (procID == ProcID.WCamKindSetOfficerId)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_SETOFFICERID;
                }
                else if (procID == ProcID.WCamKindSetLED)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_SETLED;
                }
                else if (procID == ProcID.WCamKindGetStatus)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_GETSTATUS;
                }
                else if (procID == ProcID.WCamKindGetSubnet)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_GETSUBNET;
                }
                else if (procID == ProcID.WCamKindGetEnableStatus)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_GETENABLESTATUS;
                }
                else if (procID == ProcID.WCamKindGetLicenseInfo)
                {
                    wCamPack.mode = WCAM_DATA.WCTYPE_GETLICENSE;
                }
                else if (procID == ProcID.WCamKindGetShiftChangeInfoRequest)
                {
                    // Additional holds the recorder name. An empty or missing IP gives
                    // RecorderNotFound, and a busy recorder gives RecorderBusy. Only when both
                    // checks pass is the get-officer request queued, and its key is returned for
                    // the client to poll with the matching result ID.
                    string inRecorderName = recvPack.Additional as string;
                    string inRecorderIP = BESRemoteFunction.GetRecorderIP(inRecorderName);
                    BESRemoteFunctionResultData retData = new BESRemoteFunctionResultData();
                    if (String.IsNullOrEmpty(inRecorderIP))
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncRecorderNotFound;
                    }
                    else if (BESRemoteFunction.IsRecorderBusy(inRecorderName))
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncRecorderBusy;
                    }
                    else
                    {
                        string retRequestKey = BESRemoteFunction.SetExecuteFunctionRequest(new ExecuteFunctionInfo(ExecuteFunctionType.GetOfficerInfo, inRecorderIP, null));
                        retData.BesErrID = BesErrorID.ErrorSuccess;
                        retData.RequestKey = retRequestKey;
                    }
                    // IsSuccess is true even when BesErrID reports not-found or busy; the real
                    // outcome travels in the BESRemoteFunctionResultData. Because sendPack is now
                    // set, no later stage runs for this ID.
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.IsSuccess = true;
                    eventArgs.UserData = retData;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }
                else if (procID == ProcID.WCamKindGetShiftChangeInfoResult)
                {
                    // Additional here is the request key returned by the earlier request call.
                    // When no result comes back for that key, the reply carries
                    // ErrorExecFuncResultDataNotFound instead of the result data.
                    string inRequestKey = recvPack.Additional as string;
                    ExecuteFunctionInfo execRet = BESRemoteFunction.GutExecuteFunctionResult(inRequestKey);
                    BESRemoteFunctionResultData retData = new BESRemoteFunctionResultData();
                    if (execRet != null)
                    {
                        retData.RequestKey = inRequestKey;
                        retData.BesErrID = execRet.Result;
                        retData.ResultData = execRet.ResultData;
                    }
                    else
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncResultDataNotFound;
                    }
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.IsSuccess = true;
                    eventArgs.UserData = retData;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }
                else if (procID == ProcID.WCamKindSetShiftChangeInfoRequest)
                {
                    string inRecorderName = recvPack.Additional as string;
                    string inRecorderIP = BESRemoteFunction.GetRecorderIP(inRecorderName);
                    BESRemoteFunctionResultData retData = new BESRemoteFunctionResultData();
                    if (String.IsNullOrEmpty(inRecorderIP))
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncRecorderNotFound;
                    }
                    else if (BESRemoteFunction.IsRecorderBusy(inRecorderName))
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncRecorderBusy;
                    }
                    else
                    {
                        // Unlike the get request, which queues null, the set request passes
                        // recvPack.DataObject as the data to write to the recorder.
                        object inData = recvPack.DataObject;
                        string retRequestKey = BESRemoteFunction.SetExecuteFunctionRequest(new ExecuteFunctionInfo(ExecuteFunctionType.SetOfficerInfo, inRecorderIP, inData));
                        retData.BesErrID = BesErrorID.ErrorSuccess;
                        retData.RequestKey = retRequestKey;
                    }
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.IsSuccess = true;
                    eventArgs.UserData = retData;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }
                else if (procID == ProcID.WCamKindSetShiftChangeInfoResult)
                {
                    // This branch mirrors the get-result branch: the key in Additional looks up
                    // the queued set operation, and its result code and data are copied into the
                    // reply.
                    string inRequestKey = recvPack.Additional as string;
                    ExecuteFunctionInfo execRet = BESRemoteFunction.GutExecuteFunctionResult(inRequestKey);
                    BESRemoteFunctionResultData retData = new BESRemoteFunctionResultData();
                    if (execRet != null)
                    {
                        retData.RequestKey = inRequestKey;
                        retData.BesErrID = execRet.Result;
                        retData.ResultData = execRet.ResultData;
                    }
                    else
                    {
                        retData.BesErrID = BesErrorID.ErrorExecFuncResultDataNotFound;
                    }
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.IsSuccess = true;
                    eventArgs.UserData = retData;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }
                else
                {
                    // Any ID not listed above is answered with Nosupport and is never forwarded to
                    // the remote camera object or the database.
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.ErrorErrID = DBErrorID.Nosupport;
                    eventArgs.IsSuccess = false;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }

                // retProc is set to true here, before the settings block reads it. Once the
                // license check leaves sendPack null, the database reconciliation below runs; the
                // later assignment inside the model loop sets the same value again.
                retProc = true;

                //Verify if is license PO of TW370 and BWC4000
                if ((procID == ProcID.WCamKindSetWCamInfo))
                {
                    // param must be a CameraInfo for this ID. Any other type throws here, and the
                    // catch block turns that into an ErrorInServer pack.
                    RemoteObjectWCam.WearableCameraInfo.CameraInfo cameraInfo = (RemoteObjectWCam.WearableCameraInfo.CameraInfo)wCamPack.param;
                    RemoteObjectWCam.WearableCameraInfo.CameraInfo cameraInfoTW310 = new RemoteObjectWCam.WearableCameraInfo.CameraInfo();
                    RemoteObjectWCam.WearableCameraInfo.CameraInfo cameraInfoTW370 = new RemoteObjectWCam.WearableCameraInfo.CameraInfo();
                    // Submitted cameras are split by model: TW310 goes into one set, and SA366,
                    // WV-TW370 and WV-BWC4000 go into the other. Other models land in neither set
                    // and are not counted. With a null or empty CameraInfo the license check is
                    // skipped and param stays as received.
                    if ((cameraInfo != null) && (cameraInfo.CameraSetting.Count > 0))
                    {
                        RemoteObjectWCam.WearableCameraInfo.CameraInfo.Camera camInfo;
                        int licenseCameraCount = 0;
                        foreach (string macaddr in cameraInfo.CameraSetting.Keys)
                        {
                            camInfo = cameraInfo.CameraSetting[macaddr];
                            if (camInfo.Modelname == "TW310")
                            {
                                cameraInfoTW310.CameraSetting.Add(macaddr, camInfo);
                                licenseCameraCount++;
                            }
                            else if ((camInfo.Modelname == "SA366") || (camInfo.Modelname == "WV-TW370") || (camInfo.Modelname == "WV-BWC4000"))
                            {
                                cameraInfoTW370.CameraSetting.Add(macaddr, camInfo);
                                licenseCameraCount++;
                                retProc = true;
                            }
                        }

                        // Only the TW310 cameras are passed on to the remote object when it runs
                        // later. The other three models are handled purely through the machine
                        // database records below.
                        wCamPack.getData = cameraInfoTW310;
                        wCamPack.param = cameraInfoTW310;
                        RemoteObjectWCam.WearableCameraInfo.WCamPack getInfoWCamPack;
                        getInfoWCamPack = new WCamPack();
                        getInfoWCamPack.mode = WCAM_DATA.WCTYPE_GETLICENSE;
                        getInfoWCamPack.param = null;
                        // A separate GETLICENSE pack is run on the same remote object before any
                        // settings are applied. A missing license object fails the whole request
                        // with ErrorInServer.
                        wcam.Start(ref getInfoWCamPack);

                        RemoteObjectWCam.WearableCameraInfo.LicenseInfo.License licenseInfo = (RemoteObjectWCam.WearableCameraInfo.LicenseInfo.License)getInfoWCamPack.getData;
                        if (licenseInfo == null)
                        {
                            eventArgs = new WCamEventArgs(procID);
                            eventArgs.End = true;
                            eventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                            eventArgs.ErrorErr = "";
                            eventArgs.IsSuccess = false;
                            sendPack = new SendDataPack(1, (int)procID, eventArgs);
                        }
                        else if (licenseCameraCount++ > licenseInfo.LicensedNumber)
                        {
                            eventArgs = new WCamEventArgs(procID);
                            eventArgs.End = true;
                            eventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                            eventArgs.ErrorErr = "";
                            eventArgs.IsSuccess = false;
                            sendPack = new SendDataPack(1, (int)procID, eventArgs);
                        }
                    }

                    //Verify if is update DB POK
                    if (sendPack == null)
                    {
                        if (retProc)
                        {
                            //Step 1
                            MachineSearchParam searchBwcFiltering = new MachineSearchParam();
                            searchBwcFiltering.bwcFiltering = false;
                            searchBwcFiltering.sysID = 0;
                            searchBwcFiltering.type = MachineType.BWCSetting;
                            // Machine records of type BWCSetting are fetched for every system,
                            // since sysID is 0 and filtering is off. A failed search aborts the
                            // request through the catch block.
                            machineMngr = CreateBaseInstance.CreateMachineSetting(true);

                            MachineSearchResult resul = new MachineSearchResult();
                            DBErrorInfo row = new DBErrorInfo();
                            if (!BesErrorUtl.IsSuccess(machineMngr.SearchMachine(searchBwcFiltering, out resul, out row)))
                            {
                                throw new Exception("Search machine error");
                            }

                            // For each stored record, the submitted cameras are scanned until one
                            // matches. The first match decides the record's fate and breaks the
                            // scan, and a record that matches none is deleted.
                            for (int i = 0; i < resul.info.Count; i++)
                            {
                                MachineDetailInfo selInfo = resul.info[i];

                                Boolean isDeleteTarget = true;
                                foreach (string macaddr in cameraInfoTW370.CameraSetting.Keys)
                                {
                                    // MAC addresses are compared after replacing dashes with
                                    // colons and ignoring case. For example, a submitted
                                    // "aa-bb-cc" matches a stored "AA:BB:CC".
                                    if (cameraInfoTW370.CameraSetting[macaddr].Mac.Replace("-", ":").Equals(selInfo.address, StringComparison.OrdinalIgnoreCase))
                                    {
                                        //Verify is installed
                                        if (selInfo.install.HasValue)
                                        {
                                            if (selInfo.install == true)
                                            {
                                                isDeleteTarget = false;
                                                break;
                                            }
                                        }

                                        //Regist install information
                                        SoftwareID targetSoftwareID = SoftwareID.BWCConfig;
                                        // The software ID is chosen from the stored record's
                                        // model, not from the submitted camera. An unknown model
                                        // throws, which aborts the request with an error pack even
                                        // though earlier records may already have been changed or
                                        // deleted.
                                        if (selInfo.model == "SA366")
                                        {
                                            targetSoftwareID = SoftwareID.BWCConfig;
                                        }
                                        else if (selInfo.model == "WV-TW370")
                                        {
                                            targetSoftwareID = SoftwareID.BWCConfig30;
                                        }
                                        else if (selInfo.model == "WV-BWC4000")
                                        {
                                            targetSoftwareID = SoftwareID.BWCConfig40;
                                        }
                                        else
                                        {
                                            throw new Exception("Change machine error");
                                        }

                                        // The result of RegistInstallInfo is ignored here. Its own
                                        // failures are only logged, and the machine is still
                                        // marked as installed below.
                                        RegistInstallInfo(selInfo, targetSoftwareID);

                                        //Change
                                        MachineChangeInfo chgInfo = new MachineChangeInfo();

                                        // Only the empty string skips the time sync. A record with
                                        // an IP address goes through setTimer, which may update
                                        // the hardware port held in chgInfo before the change is
                                        // sent.
                                        if (selInfo.ipAddress != "")
                                        {
                                            setTimer(ref chgInfo, selInfo);
                                        }
                                        // Marking install as true means that on the next settings
                                        // update this record takes the installed branch above and
                                        // is skipped.
                                        chgInfo.reqInfo.machineID = selInfo.machineID;
                                        chgInfo.optInfo.install = true;

                                        if (!BesErrorUtl.IsSuccess(machineMngr.ChangeMachineInfo(chgInfo, out row)))
                                        {
                                            throw new Exception("Change machine error");
                                        }
                                        isDeleteTarget = false;
                                        break;
                                    }
                                }

                                // Deleting unmatched records means only the BWCSetting records
                                // whose address matches a submitted camera of the three listed
                                // models survive this step.
                                if (isDeleteTarget)
                                {
                                    MachineDel delInfo = new MachineDel();
                                    delInfo.machineID = selInfo.machineID;
                                    if (!BesErrorUtl.IsSuccess(machineMngr.DelMachine(delInfo, out row)))
                                    {
                                        throw new Exception("Change machine error");
                                    }
                                }
                            }


                            //Step 2
                            resul = new MachineSearchResult();
                            // Step 2 repeats the same reconciliation for BWCFirm records. It uses
                            // the firmware software IDs and does no time sync, with fresh result
                            // and error holders for the new search.
                            row = new DBErrorInfo();
                            searchBwcFiltering = new MachineSearchParam();
                            searchBwcFiltering.bwcFiltering = false;
                            searchBwcFiltering.sysID = 0;
                            searchBwcFiltering.type = MachineType.BWCFirm;
                            machineMngr = CreateBaseInstance.CreateMachineSetting(true);

                            if (!BesErrorUtl.IsSuccess(machineMngr.SearchMachine(searchBwcFiltering, out resul, out row)))
                            {
                                throw new Exception("Search machine step2 error");
                            }

                            for (int i = 0; i < resul.info.Count; i++)
                            {
                                MachineDetailInfo selInfo = resul.info[i];

                                Boolean isDeleteTarget = true;
                                foreach (string macaddr in cameraInfoTW370.CameraSetting.Keys)
                                {
                                    if (cameraInfoTW370.CameraSetting[macaddr].Mac.Replace("-", ":").Equals(selInfo.address, StringComparison.OrdinalIgnoreCase))
                                    {
                                        //Verify is installed
                                        if (selInfo.install.HasValue)
                                        {
                                            if (selInfo.install == true)
                                            {
                                                isDeleteTarget = false;
                                                break;
                                            }
                                        }

                                        //Regist install information
                                        SoftwareID targetSoftwareID = SoftwareID.BWCFirmware;
                                        // The firmware ID is mapped from the stored model in the
                                        // same way as the config ID in step 1, and an unknown
                                        // model again aborts the whole request.
                                        if (selInfo.model == "SA366")
                                        {
                                            targetSoftwareID = SoftwareID.BWCFirmware;
                                        }
                                        else if (selInfo.model == "WV-TW370")
                                        {
                                            targetSoftwareID = SoftwareID.BWCFirmware30;
                                        }
                                        else if (selInfo.model == "WV-BWC4000")
                                        {
                                            targetSoftwareID = SoftwareID.BWCFirmware40;
                                        }
                                        else
                                        {
                                            throw new Exception("Change machine error");
                                        }

                                        // For firmware IDs, RegistInstallInfo records the
                                        // machine's recVersion as the installed version, while
                                        // config IDs get an empty version.
                                        RegistInstallInfo(selInfo, targetSoftwareID);

                                        MachineChangeInfo chgInfo = new MachineChangeInfo();
                                        chgInfo.reqInfo.machineID = selInfo.machineID;
                                        chgInfo.optInfo.install = true;

                                        if (!BesErrorUtl.IsSuccess(machineMngr.ChangeMachineInfo(chgInfo, out row)))
                                        {
                                            throw new Exception("Change machine step2 error");
                                        }
                                        isDeleteTarget = false;
                                        break;
                                    }
                                }

                                if (isDeleteTarget)
                                {
                                    MachineDel delInfo = new MachineDel();
                                    delInfo.machineID = selInfo.machineID;
                                    if (!BesErrorUtl.IsSuccess(machineMngr.DelMachine(delInfo, out row)))
                                    {
                                        throw new Exception("Change machine step2 error");
                                    }
                                }
                            }
                        }
                    }
                }

                //Process BES
                if (sendPack == null)
                {
                    // The remote object runs with the mode chosen earlier. For SetWCamInfo with a
                    // non-empty camera set, param now holds only the TW310 cameras.
                    wcam.Start(ref wCamPack);
                    // For these three read IDs, the reply is rebuilt from two sources: the remote
                    // object's entries and the BWCSetting machine records from the database.
                    if ((procID == ProcID.WCamKindGetInfo) ||  (procID == ProcID.WCamKindGetStatus) || (procID == ProcID.WCamKindGetEnableStatus))
                    {
                        MachineSearchResult result = new MachineSearchResult();
                        DBErrorInfo row = new DBErrorInfo();
                        MachineSearchParam search = new MachineSearchParam();
                        search.bwcFiltering = false;
                        search.sysID = 0;
                        search.type = MachineType.BWCSetting;
                        machineMngr = CreateBaseInstance.CreateMachineSetting(true);

                        if (!BesErrorUtl.IsSuccess(machineMngr.SearchMachine(search, out result, out row)))
                        {
                            throw new Exception("Search machine error");
                        }

                        // Remote entries are copied with their model forced to "TW310". A null
                        // getData adds nothing, and the database records are still added.
                        RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo wdata = (RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo)wCamPack.getData;
                        RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo wadddata = new RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo();

                        if (wdata != null)
                        {
                            foreach (string macaddr in wdata.CameraStatus.Keys)
                            {
                                RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo.WcamInfo wcamInfo = wdata.CameraStatus[macaddr];
                                wcamInfo.CamInfo.Modelname = "TW310";
                                wadddata.CameraStatus.Add(macaddr, wcamInfo);
                            }
                        }

                        // Database records are added keyed by their stored address. An address
                        // already present among the remote entries makes Add throw, which ends in
                        // an ErrorInServer pack.
                        if (result.info != null)
                        {
                            for (int i = 0; i < result.info.Count; i++)
                            {
                                RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo.WcamInfo wcamInfoInfo = new RemoteObjectWCam.WearableCameraInfo.WcamInfoInfo.WcamInfo();
                                wcamInfoInfo.CamInfo.Mac = result.info[i].address;
                                wcamInfoInfo.CamInfo.Ip = result.info[i].ipAddress;
                                wcamInfoInfo.CamInfo.Title = result.info[i].bwcCameraID;
                                wcamInfoInfo.CamInfo.Serial = result.info[i].serialNumber;
                                wcamInfoInfo.CamInfo.Version = result.info[i].recVersion;
                                wcamInfoInfo.CamInfo.install = result.info[i].install;
                                // officer2 holds comma-separated values and only the first is
                                // reported as User. For example, "A01,B02" gives "A01", and null
                                // or empty gives null.
                                if (String.IsNullOrEmpty(result.info[i].officer2))
                                {
                                    wcamInfoInfo.CamInfo.User = null;
                                }
                                else
                                {
                                    string[] Officer2wbid = result.info[i].officer2.Split(',');
                                    wcamInfoInfo.CamInfo.User = Officer2wbid[0];
                                }
                                wcamInfoInfo.CamInfo.Password = null;
                                wcamInfoInfo.CamInfo.Timeadjusting = false;
                                // The date is formatted with en-US rules as month/day/year without
                                // leading zeros and 12-hour time with seconds and AM/PM. A missing
                                // upload date becomes an empty string.
                                wcamInfoInfo.CamInfo.LastUploadDate = result.info[i].lastUpload.HasValue ? result.info[i].lastUpload.Value.ToString("M'/'d'/'yyyy h':'mm':'ss tt", new CultureInfo("en-US")) : "";
                                wcamInfoInfo.CamInfo.Modelname = result.info[i].model;
                                wcamInfoInfo.CamInfo.TimeadjustingString = result.info[i].hardwareStatus.TimeAdjustment;
                                // Only the first hardware entry is read. Its firmware file name
                                // and two versions are placed into the video resolution, video bps
                                // and audio bps fields, and with no entries all three are empty
                                // strings.
                                if ((result.info[i].CameraHardwareInfo != null) && (result.info[i].CameraHardwareInfo.Length != 0))
                                {
                                    wcamInfoInfo.CamInfo.VideoResolution = result.info[i].CameraHardwareInfo[0].fw1Filename;
                                    wcamInfoInfo.CamInfo.VideoBps = result.info[i].CameraHardwareInfo[0].fw1Version;
                                    wcamInfoInfo.CamInfo.AudioBps = result.info[i].CameraHardwareInfo[0].fw2Version;
                                }
                                else
                                {
                                    wcamInfoInfo.CamInfo.VideoResolution = "";
                                    wcamInfoInfo.CamInfo.VideoBps = "";
                                    wcamInfoInfo.CamInfo.AudioBps = "";
                                }
                                // Database cameras are always reported in pair mode with port 0
                                // and all control flags false. These values are fixed here and not
                                // read from the record.
                                wcamInfoInfo.CamStat.OpeForm = WCAM_MODE.WC_MODE_PAIR;
                                if (String.IsNullOrEmpty(result.info[i].officer1))
                                {
                                    wcamInfoInfo.CamStat.OfficerID = null;
                                }
                                else
                                {
                                    // officer1 is handled like officer2: the first comma-separated
                                    // value becomes OfficerID, and an empty value gives null.
                                    string[] Officer1wbid = result.info[i].officer1.Split(',');
                                    wcamInfoInfo.CamStat.OfficerID = Officer1wbid[0];
                                }
                                wcamInfoInfo.CamStat.Port = 0;
                                // UploadingStatus is cast straight to WCAM_DWNSTAT, so the
                                // reported status relies on both sides using the same numeric
                                // values.
                                wcamInfoInfo.CamStat.DwnStatus = (WCAM_DWNSTAT)result.info[i].hardwareStatus.UploadingStatus;
                                wcamInfoInfo.CamStat.UpdStatus = (WCAM_UPDSTAT)(1);
                                wcamInfoInfo.CamStat.RemainStr = result.info[i].hardwareStatus.Remain.ToString();
                                wcamInfoInfo.CamStat.RsvNonMng = false;
                                wcamInfoInfo.CamStat.Control = false;
                                wcamInfoInfo.CamStat.Complete = false;
                                wcamInfoInfo.CamStat.Charge = result.info[i].hardwareStatus.Charge;
                                wcamInfoInfo.CamStat.FreeSpace = result.info[i].hardwareStatus.FreeSpace;
                                wcamInfoInfo.CamStat.TotalCapacity = result.info[i].hardwareStatus.TotalCapacity;
                                wadddata.CameraStatus.Add(wcamInfoInfo.CamInfo.Mac, wcamInfoInfo);
                            }
                        }

                        // Replacing getData makes the client receive the merged set rather than
                        // the raw remote result.
                        wCamPack.getData = wadddata;
                    }

                    //Send data
                    eventArgs = new WCamEventArgs(procID);
                    eventArgs.End = true;
                    eventArgs.IsSuccess = true;
                    eventArgs.UserData = wCamPack;
                    sendPack = new SendDataPack(1, (int)procID, eventArgs);
                }

                if (null != sendPack)
                {
                    // A failed send throws inside the try block. The catch below then tries once
                    // more, this time with an error pack.
                    if (BesErrorID.ErrorSuccess != this.SendResult(ref com, ref sendPack))
                    {
                        throw new Exception("Error to send result");
                    }
                }
            }
            catch (Exception exp)
            {
                // Every exception from the try block, including database failures, casts and a
                // failed send, becomes an ErrorInServer pack carrying the exception message.
                eventArgs = new WCamEventArgs(procID);
                eventArgs.End = true;
                eventArgs.ErrorErrID = DBErrorID.ErrorInServer;
                eventArgs.ErrorErr = exp.Message;
                eventArgs.IsSuccess = false;
                sendPack = new SendDataPack(1, (int)procID, eventArgs);

                if (null != sendPack)
                {
                    if (BesErrorID.ErrorSuccess != this.SendResult(ref com, ref sendPack))
                    {
                        // If the error pack cannot be sent either, this exception replaces the
                        // original one. Otherwise the original message is rethrown below, so the
                        // caller sees the failure after the client has been told.
                        throw new Exception("Error to send result");
                    }
                }

                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// Regist install information
        /// </summary>
        private Boolean RegistInstallInfo(MachineDetailInfo setinfo, SoftwareID softID)
        {
            // Adds one completed install record for the given machine and software ID. It returns
            // true only when AddInstall succeeds; a failed search, a matching duplicate or any
            // exception returns false, and exceptions are only logged. The manager held in wkMngr
            // is disposed in finally.
            IMachineManager wkMngr = null;
            Boolean ret = false;

            try
            {
                DBErrorInfo ret_sts = new DBErrorInfo();
                InstallSearchParam search_cond = new InstallSearchParam();

                //search param
                search_cond.sysID = setinfo.sysID;
                // The search is narrowed to the machine's system, the machine ID and the software
                // ID, so it looks for existing install records of exactly this pairing.
                search_cond.machineID = setinfo.machineID;
                search_cond.softwareID = softID;

                InstallSearchResult ret_inst = new InstallSearchResult();
                IMachineManager mm = CreateBaseInstance.CreateMachineSetting(true);
                if (BesErrorUtl.IsSuccess(mm.SearchInstall(search_cond, out ret_inst, out ret_sts)))
                {
                    if (null != ret_inst.info && 0 < ret_inst.info.Count)
                    {
                        bool findID = false;
                        // The machineID scan runs only when more than one record comes back. With
                        // zero or one record, findID stays false and a new install record is
                        // added.
                        if (ret_inst.info.Count > 1) //same machineID cannot be multi instalation record.
                        {
                            for (int i = 0; i < ret_inst.info.Count; i++)
                            {
                                if (setinfo.machineID == ret_inst.info[i].machineID)
                                {
                                    findID = true;
                                    break;
                                }
                            }
                        }
                        if (findID)
                        {
                            // A duplicate found in the scan returns false without logging and
                            // without adding anything.
                            return false;
                        }
                    }

                    //set version
                    string version;
                    // Config software IDs always get an empty version. Firmware IDs take
                    // recVersion, and a null recVersion is stored as an empty string.
                    if ((SoftwareID.BWCConfig == softID) || (SoftwareID.BWCConfig30 == softID) || (SoftwareID.BWCConfig40 == softID))
                    {
                        version = string.Empty;
                    }
                    else
                    {
                        version = setinfo.recVersion;
                        if (null == version)
                        {
                            version = string.Empty;
                        }
                    }

                    //Call API for Add install
                    wkMngr = CreateBaseInstance.CreateMachineSetting(true);
                    InstallSet setparam = new InstallSet();
                    setparam.reqInfo.machineID = setinfo.machineID;
                    setparam.reqInfo.softwareID = softID;
                    // The new record is written as installed, with status Complete and the current
                    // local time as last update, and with an empty new version and no comment.
                    setparam.optInfo.install = true;
                    setparam.optInfo.version = version;
                    setparam.optInfo.newVersion = string.Empty;
                    setparam.optInfo.status = InstallStatus.Complete;
                    setparam.optInfo.installComment = null;
                    setparam.optInfo.lastUpdate = DateTime.Now;
                    // A failed AddInstall throws. The catch below logs it, and the method returns
                    // false.
                    if (!BesErrorUtl.IsSuccess(wkMngr.AddInstall(setparam, out ret_sts)))
                    {
                        throw new Exception("Add install info error");
                    }

                    // The follow-up change leaves the other fields null and sets only the install
                    // date to the fixed value in the code. Its result is not checked, so a failure
                    // here does not change the true return value.
                    InstallChangeInfo chgparam = new InstallChangeInfo();
                    chgparam.reqInfo.machineID = setinfo.machineID;
                    chgparam.reqInfo.softwareID = softID;
                    chgparam.optInfo.version = null;
                    chgparam.optInfo.newVersion = null;
                    chgparam.optInfo.lastUpdate = null;
                    chgparam.optInfo.status = null;
                    chgparam.optInfo.installComment = null;
                    chgparam.optInfo.installDate = new DateTime(1753, 1, 1, 0, 0, 0);
                    BesErrorUtl.IsSuccess(wkMngr.ChangeInstallInfo(chgparam, out ret_sts));

                    ret = true;
                }
            }
            catch (System.Exception exp)
            {
                // Only the message is logged, and the caller sees nothing but the false return.
                BesOutputLog.OutputError(exp.Message);
            }
            finally
            {
                if (wkMngr != null)
                {
                    wkMngr.Dispose();
                    wkMngr = null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Execute on Time
        /// </summary>
        public void setTimer(ref MachineChangeInfo chgInfo, MachineDetailInfo info)
        {
            // The clock is synced only when the first hardware entry has a port set that is not
            // 99. After a successful SyncTime to info.ipAddress, port 99 is written into chgInfo,
            // which ProcWCam then sends through ChangeMachineInfo. For example, port 0 leads to a
            // sync and becomes 99, a port of 99 is skipped, and a failed sync leaves the port
            // unchanged.
            if ((chgInfo.optInfo.CameraHardwareInfo[0].port != null))
            {
                if ((99 != chgInfo.optInfo.CameraHardwareInfo[0].port))
                {
                    if (UploadControlResult.Success == UpAgentCommunicationManager.Instance.SyncTime(info.ipAddress))
                    {
                        chgInfo.optInfo.CameraHardwareInfo[0].port = 99;
                    }
                }
            }
        }

    }
}
