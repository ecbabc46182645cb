/*
 * Handles the callbacks of a file-transfer component for one upload flow (video files) and one
 * update flow (field name, firmware, application, configuration, user lists, logs, trash list).
 * OnUploadTransfer and OnUpdateTransfer switch on the notification kind. When a Request
 * notification arrives, they store the current phase in curPhaseUpload or curPhaseUpdate and call
 * the matching Request handler. A later Result notification is routed by that stored phase, so
 * each Result relies on a Request having set the phase first. The Request handlers cast the
 * argument to its concrete type, build a HardwareInfo for the front end or the VPU, and hand it to
 * SetParamForUpdate or SetParamForUpload with a path under downloadFolder. SendStreamDataHandler
 * supplies file bytes by offset for the transfer.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.NETWORK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows;
using UpdateVersion_Parser = Lorvolin.PRIVATRA.ICV.SDK.UpdateVersion_Parser;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    public partial class BECommunication : FEDisposable, IBECommunication
    {
        #region Private methods
        /// <summary>
        /// Dispatches upload-flow notifications. A Result is treated as a video-file result unless
        /// curPhaseUpload holds one of the listed update phases, in which case it is only logged.
        /// Update-flow Request notifications arriving here are logged as state mismatches and
        /// otherwise ignored.
        /// </summary>
        private void OnUploadTransfer(object sender, ref FileUploadUpdateArgs e)
        {
            switch (e.Notify)
            {
                case UploadUpdateNotify.RequestVideoFiles:
                    // The phase is stored before the request is handled, so the Result that
                    // follows is routed to ResultVideoFiles.
                    curPhaseUpload = UploadUpdateID.RequestVideoFiles;
                    RequestVideoFiles(e);
                    break;
                case UploadUpdateNotify.Result:
                    // Any phase not listed below, including RequestVideoFiles, falls through to
                    // the video-file result.
                    switch (curPhaseUpload)
                    {
                        case UploadUpdateID.RequestFieldName:
                        case UploadUpdateID.RequestVPUFirmawareUpdate:
                        case UploadUpdateID.RequestVPUConfigUpdate:
                        case UploadUpdateID.RequestAppUpdate:
                        case UploadUpdateID.RequestLoggingUpdate:
                        case UploadUpdateID.RequestUserListUpdate:
                        case UploadUpdateID.RequestCameraFirmawareUpdate:
                        case UploadUpdateID.RequestUserPermissionListUpdate:
                        case UploadUpdateID.RequestTrashListUpdate:
                            ICVApplication.AppLogger.Error("Not match state of BeCom.");
                            break;
                        default:
                            // Relies on Result notifications being UploadUpdateResult instances;
                            // the as-cast yields null for any other argument type.
                            ResultVideoFiles((e as UploadUpdateResult).Result);
                            break;
                    }
                    break;

                case UploadUpdateNotify.RequestFieldName:
                case UploadUpdateNotify.RequestVPUFirmawareUpdate:
                case UploadUpdateNotify.RequestVPUConfigUpdate:
                case UploadUpdateNotify.RequestAppUpdate:
                case UploadUpdateNotify.RequestUserListUpdate:
                case UploadUpdateNotify.RequestLoggingUpdate:
                case UploadUpdateNotify.RequestCameraFirmawareUpdate:
                case UploadUpdateNotify.RequestTrashListUpdate:
                    ICVApplication.AppLogger.Error("Not match state of BeCom.");
                    break;
                case UploadUpdateNotify.None:
                case UploadUpdateNotify.Progress:
                    break;
                default:
                    ICVApplication.AppLogger.Error("Invalid event from BeCom.");
                    break;
            }//switch() ended
        }//OnUploadTransfer ended

        /// <summary>
        /// Dispatches update-flow notifications. Each Request case records its phase in
        /// curPhaseUpdate and fills the request parameters. The Result case calls the result
        /// handler for the recorded phase. It then sends a stop notification to the VPU when the
        /// result reports an update failure or a failure to get server information.
        /// </summary>
        private void OnUpdateTransfer(object sender, ref FileUploadUpdateArgs e)
        {
            switch (e.Notify)
            {
                // Storing the phase before the call matters: the Result switch below reads
                // curPhaseUpdate to decide which result handler runs.
                case UploadUpdateNotify.RequestFieldName:
                    curPhaseUpdate = UploadUpdateID.RequestFieldName;
                    RequestFieldName(e);
                    break;
                case UploadUpdateNotify.RequestVPUFirmawareUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestVPUFirmawareUpdate;
                    RequestVPUFirmwareUpdate(e);
                    break;
                case UploadUpdateNotify.RequestCameraFirmawareUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestCameraFirmawareUpdate;
                    RequestCameraFirmwareUpdate(e);
                    break;
                case UploadUpdateNotify.RequestAppUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestAppUpdate;
                    RequestApplicationUpdate(e);
                    break;
                case UploadUpdateNotify.RequestVPUConfigUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestVPUConfigUpdate;
                    RequestVPUConfigUpdate(e);
                    break;
                case UploadUpdateNotify.RequestUserListUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestUserListUpdate;
                    RequestUserListUpdate(e);
                    break;
                case UploadUpdateNotify.RequestUserPermissionListUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestUserPermissionListUpdate;
                    RequestUserPermissionListUpdate(e);
                    break;
                case UploadUpdateNotify.RequestLoggingUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestLoggingUpdate;
                    RequestLoggingFiles(e);
                    break;
                // Video files belong to the upload flow, so here the request is only logged.
                case UploadUpdateNotify.RequestVideoFiles:
                    ICVApplication.AppLogger.Error("Not match state of BeCom.");
                    break;
                case UploadUpdateNotify.RequestTrashListUpdate:
                    curPhaseUpdate = UploadUpdateID.RequestTrashListUpdate;
                    RequestTrashFiles(e);
                    break;
                case UploadUpdateNotify.Result:
                    // If the stored phase matches no case, no result handler runs, but the failure
                    // check below still runs.
                    switch (curPhaseUpdate)
                    {
                        case UploadUpdateID.RequestFieldName:
                            ResultFieldName((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestVPUFirmawareUpdate:
                            ResultVPUFirmwareUpdate((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestCameraFirmawareUpdate:
                            // The camera-firmware and VPU-config result handlers receive e by
                            // reference, so any change they make to the argument reaches this
                            // handler's caller.
                            ResultCameraFirmwareUpdate((e as UploadUpdateResult).Result, ref e);
                            break;

                        case UploadUpdateID.RequestVPUConfigUpdate:
                            ResultVPUConfigUpdate((e as UploadUpdateResult).Result, ref e);
                            break;

                        case UploadUpdateID.RequestAppUpdate:
                            ResultApplicationUpdate((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestUserListUpdate:
                            ResultUserList((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestUserPermissionListUpdate:
                            ResultUserPermissionList((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestLoggingUpdate:
                            ResultLoggingFiles((e as UploadUpdateResult).Result);
                            break;

                        case UploadUpdateID.RequestVideoFiles:
                            ICVApplication.AppLogger.Error("Not match state of BeCom.");
                            break;

                        case UploadUpdateID.RequestTrashListUpdate:
                            ResultTrashFiles((e as UploadUpdateResult).Result);
                            break;
                    }
                    // The server-information code is compared as an int against the same Result
                    // value. Either failure code leads to the stop notification below.
                    if (NETWORK.ErrorID.ULErrorID.ResultFailUpdate == (e as UploadUpdateResult).Result ||
                        (int)NETWORK.ErrorID.ULErrorID.ResultFailGetServerInformation == (int)(e as UploadUpdateResult).Result)
                    {
                        // Exceptions from the notify call are swallowed, so a failed stop
                        // notification never escapes the transfer callback; only a non-success
                        // return code is logged.
                        try
                        {
                            if (ResultCode.Success != vpuControl.NotifyCommand.UIStopUpdateFE())
                            {
                                ICVApplication.AppLogger.Error("Cannot send update finish notify.");
                            }
                        }
                        catch
                        {
                        }
                    }//if()
                    break;

                // None and Progress notifications need no action in the update flow.
                case UploadUpdateNotify.None:
                case UploadUpdateNotify.Progress:
                    break;

                default:
                    ICVApplication.AppLogger.Error("Invalid event from BeCom.");
                    break;
            }//switch() ended
        }//OnUpdateTransfer ended

        /// <summary>
        /// Fills the parameters for a VPU firmware update. It returns early, without setting
        /// anything, when the argument has the wrong type or the VPU MAC address is empty. The
        /// HardwareInfo gets application and VPU details and its IP address cleared. Camera details
        /// are filled or cleared depending on the system info. The target file is VPUFirmware.vup
        /// in downloadFolder, with the version looked up for the VPUFirmware config type.
        /// </summary>
        private void RequestVPUFirmwareUpdate(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfVPUFirmwareForClient p = e as UploadUpdateArgsOfVPUFirmwareForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                // With no known VPU MAC the method returns silently, and p is left without update
                // parameters.
                if (string.IsNullOrEmpty(vpuMacAddress))
                {
                    return;
                }

                HardwareInfo hi = new HardwareInfo("VPU", vpuMacAddress);

                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi);
                // Cleared after SetVPUInfo, so any address that call filled in is not sent with
                // the update.
                hi.ipaddress = null;
                SystemInfo si;
                // If reading the system info fails, the camera step is skipped and only logged.
                // The update parameters below are still set, without camera details.
                if (ResultCode.Success == VPUControl.GetConfigInterface().GetSystemInfo(out si))
                {
                    // IsVpuSportCAMupdate is evaluated first, even when si is null. When the check
                    // passes, or si is null, camera fields are either filled from a
                    // SystemInfoVer25 or cleared. Otherwise hi keeps whatever the earlier Set
                    // calls put there.
                    if (vpuControl.IsVpuSportCAMupdate(si) || si == null)
                    {
                        // The cast result is null for older system-info versions.
                        SystemInfoVer25 systeminfo = si as SystemInfoVer25;
                        if (systeminfo != null)
                        {
                            this.SetCameraInfo(systeminfo, ref hi);
                        }
                        else
                        {
                            clearCameraInfo(ref hi);
                        }
                    }
                }
                else
                {
                    ICVApplication.AppLogger.Error("Cannot get systeminfo for updating VPU Firmware.");
                }

                // The path is built by joining downloadFolder with a fixed file name.
                p.SetParamForUpdate(
                new System.Nullable<HardwareInfo>(hi),
                    System.IO.Path.Combine(this.downloadFolder, "VPUFirmware.vup"),
                    GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.VPUFirmware));
            }
            catch
            {
                // Any exception in the method ends up here and is only logged. If it was thrown
                // before SetParamForUpdate, the argument carries no parameters.
                ICVApplication.AppLogger.Error("Cannot set parameters for updating VPU config.");
            }
        }

        /// <summary>
        /// Follows the same steps as the VPU firmware request: type check, MAC check, application
        /// and VPU info, cleared IP address and conditional camera info. Only the target file and
        /// version differ.
        /// </summary>
        private void RequestCameraFirmwareUpdate(FileUploadUpdateArgs e)
        {

            try
            {
                UploadUpdateArgsOfCameraFirmwareForClient p = e as UploadUpdateArgsOfCameraFirmwareForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                if (string.IsNullOrEmpty(vpuMacAddress))
                {
                    return;
                }

                HardwareInfo hi = new HardwareInfo("VPU", vpuMacAddress);

                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi);
                hi.ipaddress = null;
                SystemInfo si;
                if (ResultCode.Success == VPUControl.GetConfigInterface().GetSystemInfo(out si))
                {
                    if (vpuControl.IsVpuSportCAMupdate(si) || si == null)
                    {
                        SystemInfoVer25 systeminfo = si as SystemInfoVer25;
                        if (systeminfo != null)
                        {
                            this.SetCameraInfo(systeminfo, ref hi);
                        }
                        else
                        {
                            clearCameraInfo(ref hi);
                        }
                    }
                }
                else
                {
                    ICVApplication.AppLogger.Error("Cannot get systeminfo for updating Camera Firmware.");
                }

                p.SetParamForUpdate(
                new System.Nullable<HardwareInfo>(hi),
                    System.IO.Path.Combine(this.downloadFolder, "UpdateCameraFirmwareFile.cvup"),
                    "");
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating Camera Firmware.");
            }
        }

        /// <summary>
        /// Describes the front end itself: machine name plus the MAC address reported by
        /// fileTransfer. So there is no VPU MAC check, and the IP address is not cleared.
        /// </summary>
        private void RequestApplicationUpdate(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfFEAppForClient p = e as UploadUpdateArgsOfFEAppForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }
                HardwareInfo hi = new HardwareInfo("FrontEnd", System.Environment.MachineName, this.fileTransfer.MacAddress);
                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi);

                p.SetParamForUpdate(
                    new System.Nullable<HardwareInfo>(hi),
                    System.IO.Path.Combine(this.downloadFolder, "App.exe"),
                    GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.FEAppli));

            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating FE application.");
            }
        }

        /// <summary>
        /// Fills the parameters for a VPU configuration update. The SetVPUInfo overload also fills
        /// a HardwareStatusInfo, which is passed along. The file, version and option are chosen by
        /// VPU version. Ver20 and later use VPUConfig.crgz with the VPUConfig version and option 1.
        /// Ver19 uses VPUConfig.c15 with the VPUConfigV19 version and option 1. Any other version
        /// uses VPUConfig.crgz with a null version and option 0.
        /// </summary>
        private void RequestVPUConfigUpdate(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfVPUConfigForClient p = e as UploadUpdateArgsOfVPUConfigForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }
                if (string.IsNullOrEmpty(vpuMacAddress))
                {
                    return;
                }

                HardwareInfo hi = new HardwareInfo("VPU", vpuMacAddress);

                HardwareStatusInfo hsi = new HardwareStatusInfo();

                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi, ref hsi);
                hi.ipaddress = null;


                string srcfile;
                string version;
                // The <= comparison relies on VpuType values being ordered, so every type at or
                // above Ver20 takes this branch. GetVpuVersion may be called twice.
                if (VpuType.Ver20 <= VPUControl.GetVpuVersion())
                {
                    srcfile = System.IO.Path.Combine(this.downloadFolder, "VPUConfig.crgz");
                    version = GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.VPUConfig);
                    hi.option = 1;
                }
                else if (VpuType.Ver19 == VPUControl.GetVpuVersion())
                {
                    srcfile = System.IO.Path.Combine(this.downloadFolder, "VPUConfig.c15");
                    version = GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.VPUConfigV19);
                    hi.option = 1;
                }
                else
                {
                    // For VPU versions below Ver19, no version is looked up and null is passed as
                    // the version.
                    srcfile = System.IO.Path.Combine(this.downloadFolder, "VPUConfig.crgz");
                    version = null;
                    hi.option = 0;
                }

                p.SetParamForUpdate(
                    new System.Nullable<HardwareInfo>(hi),
                    srcfile,
                    version,
                    new System.Nullable<HardwareStatusInfo>(hsi));
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating VPU configuration.");
            }
        }

        /// <summary>
        /// Builds front-end hardware info, since the user list applies to the front end. It points
        /// the update at UserList.usr with the UserList version.
        /// </summary>
        private void RequestUserListUpdate(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfUserListForClient p = e as UploadUpdateArgsOfUserListForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                HardwareInfo hi = new HardwareInfo("FrontEnd", System.Environment.MachineName, this.fileTransfer.MacAddress);

                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi);

                p.SetParamForUpdate(
                    new System.Nullable<HardwareInfo>(hi),
                    System.IO.Path.Combine(this.downloadFolder, "UserList.usr"),
                    GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.UserList));
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating user list.");
            }
        }

        /// <summary>
        /// Same pattern as the user-list request, but with user04.xml and the UserPermissionList
        /// version.
        /// </summary>
        private void RequestUserPermissionListUpdate(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfUserPermissionListForClient p = e as UploadUpdateArgsOfUserPermissionListForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                HardwareInfo hi = new HardwareInfo("FrontEnd", System.Environment.MachineName, this.fileTransfer.MacAddress);

                this.SetAppInfo(ref hi);

                this.SetVPUInfo(ref hi);

                p.SetParamForUpdate(
                    new System.Nullable<HardwareInfo>(hi),
                    System.IO.Path.Combine(this.downloadFolder, "user04.xml"),
                    GetUpdateFileVersion(UpdateVersion_Parser.ConfigType.UserPermissionList));
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for updating user list.");
            }
        }

        /// <summary>
        /// Only checks that the argument is a trash-list argument and that a VPU MAC is known. No
        /// parameters are set on the argument in this method.
        /// </summary>
        private void RequestTrashFiles(FileUploadUpdateArgs e)
        {
            try
            {
                if (null == (e as UploadUpdateArgsOfTrashListForClient))
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                if (string.IsNullOrEmpty(vpuMacAddress))
                {
                    return;
                }

            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for uploading trash list.");
            }
        }

        /// <summary>
        /// Chooses which log set to upload on each call. It first gathers the non-empty .log files
        /// under the UC folder of the log root; zero-length files are deleted instead of collected.
        /// If more than one file remains and front-end logs were not yet sent, those files are
        /// uploaded and upFELog is set. Otherwise, if the VPU log folder exists, it is deleted and
        /// empty folders under UC are pruned. If it does not exist, the VPU service log is saved to
        /// it and its files are uploaded.
        /// </summary>
        private void RequestLoggingFiles(FileUploadUpdateArgs e)
        {
            try
            {
                UploadUpdateArgsOfLogListForClient p = e as UploadUpdateArgsOfLogListForClient;
                if (null == p)
                {
                    ICVApplication.AppLogger.Error(e.ToString());
                    return;
                }

                if (string.IsNullOrEmpty(vpuMacAddress))
                {
                    return;
                }

                List<string> totalFiles = new List<string>();

                string[] files = GetFileList(System.IO.Path.Combine(ICVLogging.RootPath, "UC"), "*.log", true, SortType.AscendingOrder);
                if (files != null)
                {
                    for (int idx = 0; idx < files.Length; idx++)
                    {
                        // A file that cannot be inspected or deleted is skipped, so one bad file
                        // does not stop the scan.
                        try
                        {
                            System.IO.FileInfo info = new System.IO.FileInfo(files[idx]);
                            if (0 >= info.Length)
                            {
                                DirFileUtil.DeleteFile(files[idx]);
                                continue;
                            }
                            else
                            {
                                totalFiles.Add(files[idx]);
                            }
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }

                // Needs at least two files. Example: three non-empty logs with upFELog false are
                // all uploaded and upFELog becomes true. With a single file, control goes to the
                // VPU branches instead.
                if (totalFiles != null && 1 < totalFiles.Count && !upFELog)
                {
                    HardwareInfo hi = new HardwareInfo("FrontEnd", System.Environment.MachineName, this.fileTransfer.MacAddress);

                    this.SetAppInfo(ref hi);

                    this.SetVPUInfo(ref hi);

                    this.SetVPULegacyInfo(ref hi.hardware_legacy);

                    // The UI process API is called before the collected list is handed to the
                    // upload.
                    ICVApplication.GetApi<IICVFEBaseUIAPI>("UIProcess").StealthApplication_NextUserLogFile();

                    // Both ToArray calls copy the same list, so the file array and the size
                    // computation agree.
                    p.SetParamForUpload(hi, totalFiles.ToArray(), GetFileSize(totalFiles.ToArray()));
                    upFELog = true;
                }
                else if (true == IsExistVPULogFolder())
                {
                    // This branch runs once the front-end logs are sent or too few are found. It
                    // removes the VPU log folder from an earlier round and records the time of
                    // this clean-up in lastLogUpload.
                    DirFileUtil.DeleteDirectory(GetVPULogFolder(false));
                    // Passing false keeps the UC root itself and removes only empty subfolders
                    // beneath it.
                    DeleteEmptyFoleder(System.IO.Path.Combine(ICVLogging.RootPath, "UC"), false);
                    lastLogUpload = System.DateTime.Now;
                }
                else
                {
                    HardwareInfo hi = new HardwareInfo("VPU", vpuMacAddress);
                    this.SetAppInfo(ref hi);
                    this.SetVPUInfo(ref hi);
                    this.SetVPULegacyInfo(ref hi.hardware_legacy);

                    string LogFolder = null;
                    string vpulogFolder = GetVPULogFolder(true);
                    // The service log is saved into vpulogFolder, and only the files directly in
                    // that folder are uploaded. If saving fails or the folder holds no files, no
                    // upload parameters are set.
                    if (ResultCode.Success == vpuControl.GetConfigInterface().SaveServiceLog(vpulogFolder, out LogFolder))
                    {
                        string[] vpuFiles = System.IO.Directory.GetFiles(vpulogFolder);

                        if (vpuFiles != null && 0 < vpuFiles.Length)
                        {
                            p.SetParamForUpload(hi, vpuFiles, GetFileSize(vpuFiles));
                        }
                    }
                }
            }
            catch
            {
                ICVApplication.AppLogger.Error("Cannot set parameters for uploading log list.");
            }
        }

        /// <summary>
        /// Returns true only when the directory holds no files and no subdirectories. Any
        /// exception, such as a missing or unreadable path, returns false, so callers treat that
        /// directory as non-empty and do not delete it.
        /// </summary>
        private bool IsEmpty(string path)
        {
            try
            {
                string[] files = System.IO.Directory.GetFiles(path);
                string[] dirs = System.IO.Directory.GetDirectories(path);
                if (files != null && 0 < files.Length)
                {
                    return false;
                }
                if (dirs != null && 0 < dirs.Length)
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
        /// Removes empty directories bottom-up. Subdirectories are always visited with del set to
        /// true, and the root itself is removed only when del is true. Example: for UC/a/b with b
        /// empty, b is deleted first, then a becomes empty and is deleted, while UC stays because
        /// it was passed with false.
        /// </summary>
        private void DeleteEmptyFoleder(string dirRoot, bool del)
        {
            try
            {
                // An already empty directory needs no recursion; only the deletion check below
                // applies.
                if (false == IsEmpty(dirRoot))
                {
                    string[] dirs = System.IO.Directory.GetDirectories(dirRoot);
                    if (dirs != null)
                    {
                        foreach (string dir in dirs)
                        {
                            DeleteEmptyFoleder(dir, true);
                        }
                    }
                }
                // Emptiness is checked again after the recursion, because deleting children can
                // leave this directory empty.
                if (del && IsEmpty(dirRoot))
                {
                    DirFileUtil.DeleteDirectory(dirRoot);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills e.Buffer with up to BufferSize bytes read from FileName, starting at FileOffset,
        /// and reports the count in BufferAvailable. Near the end of the file the count is smaller.
        /// Example: a 1000-byte file read at offset 900 with a 256-byte buffer gives 100. A missing
        /// file or any exception gives 0. A BufferSize of zero or less leaves BufferAvailable
        /// unchanged.
        /// </summary>
        private void SendStreamDataHandler(object sender, ref SendStreamDataArgs e)
        {
            try
            {
                if (0 < e.BufferSize)
                {
                    if (System.IO.File.Exists(e.FileName))
                    {
                        // FileShare.ReadWrite lets the file be read even while another handle has
                        // it open for writing.
                        System.IO.FileStream fs = new System.IO.FileStream(e.FileName,
                            System.IO.FileMode.Open,
                            System.IO.FileAccess.Read,
                            System.IO.FileShare.ReadWrite);
                        fs.Seek(e.FileOffset, System.IO.SeekOrigin.Begin);
                        e.BufferAvailable = fs.Read(e.Buffer, 0, e.BufferSize);
                        fs.Close();
                        fs = null;
                    }
                    else
                    {
                        e.BufferAvailable = 0;
                    }
                }
            }
            catch
            {
                e.BufferAvailable = 0;
            }
        }
        #endregion
    }//BECommunication{} ended
}//namespace ended
