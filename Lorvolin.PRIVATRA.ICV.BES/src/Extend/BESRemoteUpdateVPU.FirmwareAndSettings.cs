/*
 * Sends camera firmware and recorder setting files to a VPU and reports each outcome back through
 * the update base class. UpdateCameraFirmware and UpdateSettingFile each move the shared evstat
 * status into a working state and ask the server side (VersionUpdateCamera or VersionUpdate) for
 * the files. They unpack the files into a unique temp folder under BES\Up and hand them to the VPU
 * config interface. Once the first SetStatus succeeds, their finally blocks put evstat back to
 * PreUpdating. The firmware path holds the VPU's "BE" app-firmware lock from LockAppFirm until
 * UnLockAppFirm, and the settings path must call toAdminMode before updateSettingFileMain and
 * toIdleMode after it. createSoftwareID maps firmware file names to numeric IDs, and the remaining
 * methods copy camera firmware details into hardware info, run a route update on VPU4000 units and
 * check evstat.FEConfig.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
    internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
        private partial class VPUUploadUpdateProcess : BESRemoteUpdateBase.IUploadUpdateProcess
        {
            /// <summary>
            /// Runs the full camera firmware update for one VPU. Returns false when the status
            /// cannot be set, when the temp folder, lock, firmware delete, decompression, capacity
            /// or free-space step fails, or when an exception reaches the outer catch. Returns true
            /// when there is nothing to update, after the send loop even if a send failed, and when
            /// the inner catch has handled an exception.
            /// </summary>
            private bool UpdateCameraFirmware(FEObject feobj)
            {
                bool result;
                // If SetStatus refuses the transition, the method leaves at once without touching
                // the VPU and without resetting the status.
                if (!this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.CameraFirmwareUpdating))
                {
                    result = false;
                }
                else
                {
                    // code changes only when SendFileToVpu is called, so the outer catch logs
                    // Error unless a send result was stored.
                    ResultCode code = ResultCode.Error;
                    // locked records that the "BE" lock is held, so the outer finally can release
                    // it on any exit after LockAppFirm succeeded, including early returns and
                    // exceptions.
                    bool locked = false;
                    try
                    {
                        // When the officer-info flag is set, hardware info is refreshed before the
                        // update and again after it. A failed refresh is only logged and never
                        // stops the update.
                        if (this.evstat.IsUpdateOfficerInfo)
                        {
                            if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                            {
                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                {
                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                    {
                                        this.ipaddress,
                                        this.macaddress,
                                        this.evstat.GetStatus()
                                    }),
                                    "Cannot update officer information."
                                }), false);
                            }
                        }
                        List<string> archiveFiles;
                        List<string> archiveInfo;
                        // VersionUpdateCamera fills archiveFiles with the archives to unpack. When
                        // it returns false, the unpack block is skipped, the outcome is logged
                        // with code 2 and the method still returns true.
                        if (this.VersionUpdateCamera(new UploadUpdateArgsOfCameraFirmwareForServer(feobj.HardwareInformation, feobj.HardwareInformation.recorderVersion, 32), out archiveFiles, out archiveInfo))
                        {
                            // tempFolder stays null until GetUniqTempFolder succeeds. The finally
                            // of this block passes it to DeleteDirectory whatever its value.
                            string tempFolder = null;
                            // sentCount counts files the VPU accepted. The inner catch uses it to
                            // decide whether DeleteAppFirmInVpu must be called again.
                            int sentCount = 0;
                            try
                            {
                                try
                                {
                                    // Creating the temp folder gets three attempts in all, with
                                    // the same wait before the second and the third.
                                    tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                                    if (string.IsNullOrEmpty(tempFolder))
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                        {
                                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                            {
                                                this.ipaddress,
                                                this.macaddress,
                                                this.evstat.GetStatus()
                                            }),
                                            "Cannot create tmp folder. (Retry start)"
                                        }), false);
                                        // The wait is spread per device from the last character of
                                        // the MAC address: 1000 + (low four bits × 200) ms, so
                                        // between 1000 and 4000 ms. For example, a MAC ending in
                                        // 'A' (0x41, low bits 1) waits 1200 ms and one ending in
                                        // '7' (0x37, low bits 7) waits 2400 ms. An empty MAC keeps
                                        // 2000 ms.
                                        int retryWait = 2000;
                                        if (!string.IsNullOrEmpty(this.macaddress) && this.macaddress.Length > 0)
                                        {
                                            retryWait = 1000 + ((int)this.macaddress[this.macaddress.Length - 1] & 15) * 200;
                                        }
                                        Thread.Sleep(retryWait);
                                        tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                                        if (string.IsNullOrEmpty(tempFolder))
                                        {
                                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                            {
                                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                {
                                                    this.ipaddress,
                                                    this.macaddress,
                                                    this.evstat.GetStatus()
                                                }),
                                                "Cannot create tmp folder. (Retry start)"
                                            }), false);
                                            Thread.Sleep(retryWait);
                                            tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                                            if (string.IsNullOrEmpty(tempFolder))
                                            {
                                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                                {
                                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                    {
                                                        this.ipaddress,
                                                        this.macaddress,
                                                        this.evstat.GetStatus()
                                                    }),
                                                    "Cannot create tmp folder. (Retry error)"
                                                }), false);
                                                // Returning here still runs both finally blocks: the
                                                // temp folder is deleted and the status goes back to
                                                // PreUpdating. The lock is not held yet, so nothing
                                                // is unlocked.
                                                result = false;
                                                return result;
                                            }
                                        }
                                    }
                                    // LockAppFirm must return 0 before any firmware on the VPU is
                                    // touched. Any nonzero result ends the update with false.
                                    if ((int)feobj.VPUControl.GetConfigInterface().LockAppFirm("BE") != 0)
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                        {
                                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                            {
                                                this.ipaddress,
                                                this.macaddress,
                                                this.evstat.GetStatus()
                                            }),
                                            "Cannot update Camera Firmware. VPU is locked."
                                        }), false);
                                        result = false;
                                        return result;
                                    }
                                    // Set only after the lock call returned 0, so a refused lock
                                    // is never released by this method.
                                    locked = true;
                                    // The VPU's app firmware is deleted before anything new is
                                    // unpacked or sent. If this fails, the method returns false
                                    // and the outer finally releases the lock.
                                    if ((int)feobj.VPUControl.GetConfigInterface().DeleteAppFirmInVpu() != 0)
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                        {
                                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                            {
                                                this.ipaddress,
                                                this.macaddress,
                                                this.evstat.GetStatus()
                                            }),
                                            "Cannot update Camera Firmware. Cannot delete firmware file."
                                        }), false);
                                        result = false;
                                        return result;
                                    }
                                    // Each archive is unpacked into the one temp folder with up to
                                    // three attempts, using the same MAC-based wait. A third
                                    // failure abandons the whole update with false, even when
                                    // earlier archives were already unpacked.
                                    for (int i = 0; i < archiveFiles.Count; i++)
                                    {
                                        if (!MGZip.Decompress(archiveFiles[i], tempFolder))
                                        {
                                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                            {
                                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                {
                                                    this.ipaddress,
                                                    this.macaddress,
                                                    this.evstat.GetStatus()
                                                }),
                                                "Cannot decompress firmware file. (Retry start)"
                                            }), false);
                                            int decompressWait = 2000;
                                            if (!string.IsNullOrEmpty(this.macaddress) && this.macaddress.Length > 0)
                                            {
                                                decompressWait = 1000 + ((int)this.macaddress[this.macaddress.Length - 1] & 15) * 200;
                                            }
                                            Thread.Sleep(decompressWait);
                                            if (!MGZip.Decompress(archiveFiles[i], tempFolder))
                                            {
                                                BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                                {
                                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                    {
                                                        this.ipaddress,
                                                        this.macaddress,
                                                        this.evstat.GetStatus()
                                                    }),
                                                    "Cannot decompress firmware file. (Retry start)"
                                                }), false);
                                                Thread.Sleep(decompressWait);
                                                if (!MGZip.Decompress(archiveFiles[i], tempFolder))
                                                {
                                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                                    {
                                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                        {
                                                            this.ipaddress,
                                                            this.macaddress,
                                                            this.evstat.GetStatus()
                                                        }),
                                                        "Cannot decompress firmware file. (Retry error)"
                                                    }), false);
                                                    result = false;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                    // CalculateCapacity sizes the unpacked folder, and zero or a
                                    // negative value stops the update. The VPU must then accept
                                    // that size through CheckAppFirmSize before any file is sent.
                                    long capacity = feobj.VPUControl.GetConfigInterface().CalculateCapacity(tempFolder);
                                    if (capacity <= 0L)
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                        {
                                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                            {
                                                this.ipaddress,
                                                this.macaddress,
                                                this.evstat.GetStatus()
                                            }),
                                            "Cannot update Camera Firmware. File size is 0 bytes."
                                        }), false);
                                        result = false;
                                        return result;
                                    }
                                    // Only an exact RemainCheck_OK lets the update go on. Any
                                    // other result, not just a space shortage, returns false.
                                    if (ResultCode.RemainCheck_OK != feobj.VPUControl.GetConfigInterface().CheckAppFirmSize(capacity))
                                    {
                                        BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                        {
                                            BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                            {
                                                this.ipaddress,
                                                this.macaddress,
                                                this.evstat.GetStatus()
                                            }),
                                            "Cannot update Camera Firmware. Free space is insufficient."
                                        }), false);
                                        result = false;
                                        return result;
                                    }
                                    // Only .img and .bin files at the top level of the temp folder
                                    // are sent. All .img files come first, then all .bin files,
                                    // each group in the order Directory.GetFiles returns.
                                    string imageExtension = "img";
                                    string binaryExtension = "bin";
                                    List<string> firmwareFileList = new List<string>();
                                    firmwareFileList.AddRange(Directory.GetFiles(tempFolder, "*." + imageExtension));
                                    firmwareFileList.AddRange(Directory.GetFiles(tempFolder, "*." + binaryExtension));
                                    string[] firmwareFiles = firmwareFileList.ToArray();
                                    // An empty list is logged with code 2, and the completion call
                                    // to the server is skipped.
                                    if (firmwareFiles != null && firmwareFiles.Length > 0)
                                    {
                                        string version = "";
                                        // Each file is posted to the VPU over HTTP on port 81
                                        // under /import/app-firm/ and keeps its own file name.
                                        string uploadUrl = "http://" + this.ipaddress + ":81/import/app-firm/";
                                        // sendEnabled turns false at the first failed send. Later
                                        // files are still added to results with code 1003 but are
                                        // not sent.
                                        bool sendEnabled = true;
                                        List<CameraFirmwareResult> results = new List<CameraFirmwareResult>();
                                        for (int j = 0; j < firmwareFiles.Length; j++)
                                        {
                                            // A file whose version cannot be read is logged with
                                            // code 2 and left out of results entirely.
                                            if (UtilFunc.GetCameraFirmVersion(firmwareFiles[j], out version))
                                            {
                                                CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
                                                cameraFirmwareResult.CameraSoftwareID = 0;
                                                cameraFirmwareResult.CameraVersion = version;
                                                // Each result starts as 1003 and becomes 5 only
                                                // after SendFileToVpu returns 0.
                                                cameraFirmwareResult.Result = (ULErrorID)1003;
                                                int cameraSoftwareID;
                                                // A name that matches no known prefix keeps software
                                                // ID 0.
                                                if (this.createSoftwareID(Path.GetFileName(firmwareFiles[j]), out cameraSoftwareID))
                                                {
                                                    cameraFirmwareResult.CameraSoftwareID = cameraSoftwareID;
                                                }
                                                if (sendEnabled)
                                                {
                                                    string path = uploadUrl + Path.GetFileName(firmwareFiles[j]);
                                                    // The send result is also stored in code, so a later
                                                    // exception in the outer catch logs it.
                                                    if ((int)(code = feobj.VPUControl.GetConfigInterface().SendFileToVpu(firmwareFiles[j], path)) == 0)
                                                    {
                                                        cameraFirmwareResult.Result = (ULErrorID)5;
                                                        sentCount++;
                                                        // Each successful send writes its own event log
                                                        // entry with the version read from that file.
                                                        BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateCameraFirmware", new object[]
                                                        {
                                                            version,
                                                            this.ipaddress,
                                                            this.macaddress,
                                                            this.evstat.GetStatus()
                                                        }), true);
                                                    }
                                                    else
                                                    {
                                                        cameraFirmwareResult.Result = (ULErrorID)1003;
                                                        sendEnabled = false;
                                                    }
                                                }
                                                results.Add(cameraFirmwareResult);
                                            }
                                            else
                                            {
                                                BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.CameraFirmware"), feobj.HardwareInformation, null, null, (ULErrorID)2, true, false);
                                            }
                                        }
                                        // All results are reported in one call after the loop. The
                                        // overall args always carry an empty version and code 5,
                                        // whatever the individual results were.
                                        this.CompleteVersionUpdateCamera(new UploadUpdateArgsOfCameraFirmwareForServer(feobj.HardwareInformation, "", (ULErrorID)5), results);
                                    }
                                    else
                                    {
                                        BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.CameraFirmware"), feobj.HardwareInformation, null, null, (ULErrorID)2, true, false);
                                    }
                                    // The lock is released here, before the second officer-info
                                    // refresh. Clearing locked stops the outer finally from
                                    // unlocking a second time.
                                    if (locked)
                                    {
                                        feobj.VPUControl.GetConfigInterface().UnLockAppFirm("BE");
                                        locked = false;
                                    }
                                    if (this.evstat.IsUpdateOfficerInfo)
                                    {
                                        if (!BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                                        {
                                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                            {
                                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                                {
                                                    this.ipaddress,
                                                    this.macaddress,
                                                    this.evstat.GetStatus()
                                                }),
                                                "Cannot update officer information."
                                            }), false);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions inside the unpack-and-send block are logged but
                                    // not rethrown, so the method still returns true. If the lock
                                    // is still held, the outer finally releases it.
                                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                                    {
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                        {
                                            this.ipaddress,
                                            this.macaddress,
                                            this.evstat.GetStatus()
                                        }),
                                        ex.Message
                                    }), false);
                                    // When at least one file was sent before the exception,
                                    // DeleteAppFirmInVpu is called again and its result is
                                    // ignored. With nothing sent, no second delete is made.
                                    if (sentCount > 0)
                                    {
                                        feobj.VPUControl.GetConfigInterface().DeleteAppFirmInVpu();
                                    }
                                }
                                return true;
                            }
                            finally
                            {
                                // The temp folder is deleted on every exit from this block,
                                // including the early returns with false.
                                DirFileUtil.DeleteDirectory(tempFolder);
                            }
                        }
                        // Reached only when VersionUpdateCamera returns false. The outcome is
                        // logged with code 2 and the method still reports success.
                        BERemote.OutputUpdateLog(ICVResource.GetString("<RES>BERemoteClass_MngDB.UpdateUpload.CameraFirmware"), feobj.HardwareInformation, null, null, (ULErrorID)2, true, false);
                        return true;
                    }
                    catch
                    {
                        // A zero code means the last send worked, so it is replaced with Error
                        // before logging and the failure entry never shows 0.
                        if ((int)code == 0)
                        {
                            code = ResultCode.Error;
                        }
                        BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateCameraFirmware", new object[]
                        {
                            ((int)code).ToString(),
                            this.ipaddress,
                            this.macaddress,
                            this.evstat.GetStatus()
                        }), false);
                        result = false;
                    }
                    finally
                    {
                        // Releases the lock on any path that set locked without clearing it, such
                        // as an early return after the delete step or an exception after locking.
                        // The status is then put back to PreUpdating.
                        if (locked)
                        {
                            feobj.VPUControl.GetConfigInterface().UnLockAppFirm("BE");
                            locked = false;
                        }
                        this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.PreUpdating);
                    }
                }
                return result;
            }
            /// <summary>
            /// Reads camera firmware details from the VPU and stores them on feobj as camera
            /// hardware info. GetCameraFirmInfo replaces detailInfos through its out parameter. The
            /// copy loop reads entries 0 to 4 of the array it returns into the five hardwareInfos
            /// slots. Returns false if either VPU call returns a nonzero code.
            /// </summary>
            private bool UpdateCameraHardwareInfo(FEObject feobj)
            {
                int index;
                CameraFirmDetailInfo[] detailInfos = new CameraFirmDetailInfo[5];
                CameraHardwareInfoNT[] hardwareInfos = new CameraHardwareInfoNT[5];
                index = 0;
                while (index < 5)
                {
                    detailInfos[index] = new CameraFirmDetailInfo();
                    hardwareInfos[index] = default(CameraHardwareInfoNT);
                    index++;
                }
                bool result;
                if ((int)feobj.VPUControl.GetConfigInterface().GetCameraFirmInfo(out detailInfos) != 0)
                {
                    result = false;
                }
                else
                {
                    index = 0;
                    while (index < 5)
                    {
                        // port is wrapped in a nullable int, and the model, versions and file
                        // names are copied as they are.
                        hardwareInfos[index].port = new int?(detailInfos[index].port);
                        hardwareInfos[index].cameraModel = detailInfos[index].cameraModel;
                        hardwareInfos[index].fw1Version = detailInfos[index].fw1Version;
                        hardwareInfos[index].fw2Version = detailInfos[index].fw2Version;
                        hardwareInfos[index].fw1Filename = detailInfos[index].fw1Filename;
                        hardwareInfos[index].fw2Filename = detailInfos[index].fw2Filename;
                        index++;
                    }
                    // The result is compared as unsigned, so any nonzero code, negative ones
                    // included, counts as failure.
                    if ((uint)feobj.UpdateCameraHardwareInfo(hardwareInfos) != 0u)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
                return result;
            }
            /// <summary>
            /// Maps a firmware file name to a camera software ID using its first name segment.
            /// Returns true when that segment matches one of the ten prefixes, ignoring case, even
            /// when the mapped ID is 0. Returns false with sftID 0 for a null or empty name or an
            /// unknown prefix.
            /// </summary>
            public bool createSoftwareID(string filename, out int sftID)
            {
                bool result = false;
                sftID = 0;
                // Both null and empty names return false before Split is reached.
                if ("" == filename || filename == null)
                {
                    result = false;
                }
                else
                {
                    // Splitting on both '_' and '.' turns "VC30_A01.img" into "VC30", "A01" and
                    // "img". So parts[0] is the prefix, and parts[2] is the extension only for
                    // names with exactly one underscore.
                    char[] separator = new char[]
                    {
                        '_',
                        '.'
                    };
                    // The index of the matching prefix selects the case in the switch below, so
                    // this array's order must stay in step with it.
                    string[] prefixes = new string[]
                    {
                        "VC30",
                        "VC31",
                        "VC32",
                        "SF549",
                        "SF335",
                        "SF346",
                        "SW115",
                        "SW158",
                        "GXE100",
                        "VC35"
                    };
                    string[] parts = filename.Split(separator);
                    for (int i = 0; i < prefixes.Length; i++)
                    {
                        if (parts[0].Equals(prefixes[i], StringComparison.OrdinalIgnoreCase))
                        {
                            switch (i)
                            {
                                case 0:
                                    // Only VC30 looks at the extension: "VC30_A01.img" gives 1002
                                    // and "VC30_A01.bin" gives 1003. The test is case-sensitive,
                                    // so ".IMG" also gives 1003. A VC30 name with fewer than three
                                    // parts, such as "VC30.img", makes parts[2] throw
                                    // IndexOutOfRangeException.
                                    if ("img" == parts[2])
                                    {
                                        sftID = 1002;
                                    }
                                    else
                                    {
                                        sftID = 1003;
                                    }
                                    break;
                                case 1:
                                    sftID = 1004;
                                    break;
                                case 2:
                                    sftID = 1005;
                                    break;
                                // SF549, SF335, SF346, SW115, SW158 and GXE100 are recognised and
                                // return true, but they map to ID 0, the same value an unmatched
                                // name leaves.
                                case 3:
                                    sftID = 0;
                                    break;
                                case 4:
                                    sftID = 0;
                                    break;
                                case 5:
                                    sftID = 0;
                                    break;
                                case 6:
                                    sftID = 0;
                                    break;
                                case 7:
                                    sftID = 0;
                                    break;
                                case 8:
                                    sftID = 0;
                                    break;
                                // VC35 sits last in the array but gets 1006, the next ID after
                                // VC32's 1005.
                                case 9:
                                    sftID = 1006;
                                    break;
                                default:
                                    sftID = 0;
                                    break;
                            }
                            // The first match ends the loop. No two prefixes are equal, so the
                            // array order matters only for the switch.
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
            /// <summary>
            /// Fetches a recorder setting file and applies it while evstat is in
            /// VPUConfigUpdatinginIDLE. Returns false when that status cannot be set or when an
            /// exception reaches the catch, such as a failed mode change. Returns true when there
            /// is nothing to update, when FEConfig blocks the update, and after
            /// updateSettingFileMain, which logs most of its own failures instead of throwing them.
            /// </summary>
            private bool UpdateSettingFile(FEObject feobj)
            {
                bool result;
                if (!this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.VPUConfigUpdatinginIDLE))
                {
                    result = false;
                }
                else
                {
                    // retAtMode holds the last VPU mode-change result. The catch logs it,
                    // replacing 0 with Error so a success code is never reported as the failure.
                    ResultCode retAtMode = ResultCode.Error;
                    string file = null;
                    string version = null;
                    try
                    {
                        if (this.evstat.IsUpdateOfficerInfo && !BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                            {
                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                {
                                    this.ipaddress,
                                    this.macaddress,
                                    this.evstat.GetStatus()
                                }),
                                "Cannot update officer information."
                            }), false);
                        }
                        // VersionUpdate yields the path of the setting archive and its version. A
                        // false result skips the update and the method returns true.
                        if (this.VersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(feobj.HardwareInformation, null, 32, feobj.HardwareStatusInformation), out file, out version))
                        {
                            // With FEConfig set, the update is logged as OtherProcessError and
                            // skipped. The method still returns true, and the finally still resets
                            // the status.
                            if (!this.isUpdatableVpuState())
                            {
                                BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[]
                                {
                                    null,
                                    version,
                                    ResultCode.OtherProcessError,
                                    this.ipaddress,
                                    this.macaddress,
                                    this.evstat.GetStatus()
                                }), false);
                                result = true;
                                return result;
                            }
                            // toAdminMode sits outside the try, so a failed switch to admin mode
                            // throws to the catch without calling toIdleMode. Once admin mode is
                            // reached, toIdleMode runs whether the update succeeds or throws.
                            this.toAdminMode(feobj, ref retAtMode);
                            try
                            {
                                this.updateSettingFileMain(feobj, file, version, ref retAtMode);
                            }
                            finally
                            {
                                this.toIdleMode(feobj, ref retAtMode);
                            }
                        }
                        result = true;
                    }
                    catch
                    {
                        if ((int)retAtMode == 0)
                        {
                            retAtMode = ResultCode.Error;
                        }
                        BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[]
                        {
                            null,
                            version,
                            ((int)retAtMode).ToString(),
                            this.ipaddress,
                            this.macaddress,
                            this.evstat.GetStatus()
                        }), false);
                        result = false;
                    }
                    finally
                    {
                        // Runs on every path past the first SetStatus, including the FEConfig
                        // early return, so each of them ends with evstat in PreUpdating.
                        this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.PreUpdating);
                    }
                }
                return result;
            }
            /// <summary>
            /// Runs the route updater only on VPU4000 units. Any other VPU counts as done, and the
            /// method returns true without running an updater.
            /// </summary>
            private bool UpdateVPURoute(FEObject feobj)
            {
                bool result;
                if (!feobj.VPUControl.IsVpu4000())
                {
                    result = true;
                }
                else
                {
                    global::BESDK.VPURouteUpdateBE.VPURouteUpdaterBE updater = new global::BESDK.VPURouteUpdateBE.VPURouteUpdaterBE(feobj.VPUControl, feobj.HardwareInformation);
                    // The result is whatever execute reports. Exceptions from it are not caught
                    // here.
                    result = updater.execute();
                }
                return result;
            }
            /// <summary>
            /// Returns true only while evstat.FEConfig is false. When FEConfig is set,
            /// UpdateSettingFile skips the settings update.
            /// </summary>
            private bool isUpdatableVpuState()
            {
                bool result;
                if (!this.evstat.FEConfig)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            /// <summary>
            /// Moves evstat and then the VPU into admin mode for a settings update. The status is
            /// first reset to PreUpdating, whose result is ignored, and must then accept
            /// VPUConfigUpdatinginADMIN. The VPU is switched to InternalMode.BUpdt and then to
            /// ADMIN_MODE, in that order. Each failure throws. ret keeps the failing ChangeMode
            /// code for the caller's log, and a refused status change leaves ret unchanged.
            /// </summary>
            private void toAdminMode(FEObject feobj, ref ResultCode ret)
            {
                this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.PreUpdating);
                if (!this.evstat.SetStatus(BESRemoteUpdateBase.EventStatus.UpStatus.VPUConfigUpdatinginADMIN))
                {
                    throw new Exception("VPU Configuration : Error change mode");
                }
                if ((int)(ret = feobj.VPUControl.ChangeMode(InternalMode.BUpdt)) != 0)
                {
                    BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
                    {
                        InternalMode.BUpdt.ToString(),
                        ((int)ret).ToString(),
                        this.ipaddress,
                        this.macaddress,
                        this.evstat.GetStatus()
                    }), false);
                    throw new Exception("VPU Configuration : Error change mode");
                }
                if ((int)(ret = feobj.VPUControl.ChangeMode(InternalMode.ADMIN_MODE)) != 0)
                {
                    BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
                    {
                        InternalMode.ADMIN_MODE.ToString(),
                        ((int)ret).ToString(),
                        this.ipaddress,
                        this.macaddress,
                        this.evstat.GetStatus()
                    }), false);
                    throw new Exception("VPU Configuration : Error change mode");
                }
            }
            /// <summary>
            /// Takes the VPU back out of admin mode by switching to InternalMode.BUpdt. A failure
            /// is only logged, so this method throws no exception of its own inside the caller's
            /// finally. ret is overwritten with this result.
            /// </summary>
            private void toIdleMode(FEObject feobj, ref ResultCode ret)
            {
                if ((int)(ret = feobj.VPUControl.ChangeMode(InternalMode.BUpdt)) != 0)
                {
                    BESRemoteUpdateBase.LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
                    {
                        InternalMode.BUpdt.ToString(),
                        ((int)ret).ToString(),
                        this.ipaddress,
                        this.macaddress,
                        this.evstat.GetStatus()
                    }), false);
                }
            }
            /// <summary>
            /// Unpacks the setting archive and registers its .crgz files with the VPU through the
            /// handler that matches the hardware version. The result is reported with
            /// CompleteVersionUpdate. evstat.VPUConfig is true while this runs and is cleared in
            /// the finally. Failures inside the try, including a configuration that cannot be
            /// registered, are logged here and not passed to the caller.
            /// </summary>
            private void updateSettingFileMain(FEObject feobj, string file, string version, ref ResultCode ret)
            {
                this.evstat.VPUConfig = true;
                // supportsUR is derived from the recorder version and passed to SetVpuUR before
                // anything is unpacked.
                bool supportsUR = false;
                string[] versionParts = feobj.HardwareInformation.recorderVersion.Split(new char[]
                {
                    '.'
                });
                // Versions are compared as major then minor, so "4.6", "4.7" and "5.0" give
                // true. int.Parse throws on a version string that is not numeric or has no
                // '.'. The exception goes to the caller before the try block, leaving VPUConfig
                // set to true.
                int majorVersion = int.Parse(versionParts[0]);
                // Because of short-circuiting, versionParts[1] is read only when the major part is
                // exactly 4. "5" with no '.' gives true without a minor part, "4" throws
                // IndexOutOfRangeException, and "3.9" gives false.
                if (majorVersion > 4 || (majorVersion == 4 && int.Parse(versionParts[1]) >= 6))
                {
                    supportsUR = true;
                }
                feobj.VPUControl.SetVpuUR(supportsUR);
                string tempFolder = null;
                try
                {
                    tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BES\\Up"));
                    // The Decompress result is not checked. Only .crgz files found at the top
                    // level of the folder afterwards are used, and if there are none, nothing is
                    // reported to the server.
                    MGZip.Decompress(file, tempFolder);
                    string[] files = Directory.GetFiles(tempFolder, "*.crgz");
                    if (files != null && files.Length > 0)
                    {
                        bool registered;
                        bool withoutVersion = false;
                        // The handler is chosen by an exact match on HardwareInformation.version:
                        // "4.0" takes the V40 path, "2.5" the V25 path and any other value the V20
                        // path.
                        if (feobj.HardwareInformation.version == "4.0")
                        {
                            // withoutVersion marks a V40 update that has a file but no version
                            // string. It is passed to both the handler and the completion call.
                            if (string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(file))
                            {
                                withoutVersion = true;
                            }
                            registered = this.updateSettingFile_V40(feobj, files, tempFolder, ref ret, version, withoutVersion);
                        }
                        else
                        {
                            if (feobj.HardwareInformation.version == "2.5")
                            {
                                registered = this.updateSettingFile_V25(feobj, files, tempFolder, ref ret, version);
                            }
                            else
                            {
                                registered = this.updateSettingFile_V20(feobj, files, tempFolder, ref ret, version);
                            }
                        }
                        // Officer info is refreshed after registration whatever the outcome, and a
                        // failure is only logged.
                        if (this.evstat.IsUpdateOfficerInfo && !BesErrorUtl.IsSuccess(feobj.UpdateHardwareInfo(null, null)))
                        {
                            BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                            {
                                BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                                {
                                    this.ipaddress,
                                    this.macaddress,
                                    this.evstat.GetStatus()
                                }),
                                "Cannot update officer information."
                            }), false);
                        }
                        if (registered)
                        {
                            if (withoutVersion)
                            {
                                this.CompleteVersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(feobj.HardwareInformation, version, (ULErrorID)1, withoutVersion));
                            }
                            else
                            {
                                this.CompleteVersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(feobj.HardwareInformation, version, (ULErrorID)1));
                            }
                        }
                        else
                        {
                            // A failed registration is reported with code 1003 first. The throw
                            // that follows is caught just below and only logged, so the caller
                            // still treats the step as finished.
                            this.CompleteVersionUpdate(new UploadUpdateArgsOfVPUConfigForServer(feobj.HardwareInformation, version, (ULErrorID)1003));
                            throw new Exception("Cannot regist recorder configuration.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    BesOutputLog.OutputUploadEventLog(BesOutputLog.StringList(new string[]
                    {
                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
                        {
                            this.ipaddress,
                            this.macaddress,
                            this.evstat.GetStatus()
                        }),
                        ex.Message
                    }), false);
                }
                finally
                {
                    // Runs on every exit, including the throw after a failed registration. The
                    // temp folder is removed and VPUConfig is cleared.
                    DirFileUtil.DeleteDirectory(tempFolder);
                    this.evstat.VPUConfig = false;
                    try
                    {
                        // The folder that holds the downloaded file is deleted only when its path
                        // starts with the temp path, compared without regard to case. A file kept
                        // anywhere else is left in place. Any exception here is swallowed, so
                        // clean-up never changes the outcome.
                        FileInfo fileInfo = new FileInfo(file);
                        if (fileInfo.DirectoryName.StartsWith(TempManager.GetTempPath(), StringComparison.OrdinalIgnoreCase))
                        {
                            DirFileUtil.DeleteDirectory(fileInfo.DirectoryName);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
