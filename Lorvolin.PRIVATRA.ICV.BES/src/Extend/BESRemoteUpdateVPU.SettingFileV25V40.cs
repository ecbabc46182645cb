/*
 * Sends a configuration package to a connected VPU in one of two ways: updateSettingFile_V25
 * unpacks it with DecompressVer30, and updateSettingFile_V40 unpacks it with DecompressVer40. Each
 * reads the recorder's dotted firmware version to choose the SDK detail version. It unpacks the
 * package named by list[0] into tmp. It then sends the field list files, the CFN rule and the
 * radar library files. When field or radar files came out of the package and nothing has failed so
 * far, it calls updateSettingFile_V25Core and finally registers the five coded fields. A local
 * send flag collects failures that do not stop the run, ret is left holding the latest SDK result,
 * and any exception is caught and returned as false.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using FE_SDK = Lorvolin.PRIVATRA.ICV.FESDK;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
    {
#pragma warning disable 0169
#pragma warning disable 0414
#pragma warning disable 0649

		#region IdUpdate private class

        private partial class VPUUploadUpdateProcess: IUploadUpdateProcess
        {
            /// <summary>
            /// Applies the package contents that are not plain files: the config-file switch, the
            /// admin list, the classify tags, the VPU/FE setting files, audio mute-all-off and
            /// camera IR init. A failure in the first four steps throws, which the calling method's
            /// catch turns into a false return. A failed FE setting update only clears send. Audio
            /// and IR failures are logged and leave send alone. Both callers reach it only when
            /// fieldfile or radarLib is non-null and send is still true.
            /// </summary>
            private void updateSettingFile_V25Core(FEObject feobj, ref FE_SDK.ResultCode ret, ref bool send,
                string[] radarLib, string[] fieldfile, string vpuSettingFile, string feSettingFile, object[] objlist, string version)
            {
                // In both calls shown here this condition is already true, so UpdateConfigFile
                // always runs first and ahead of every later config-interface call.
                if (fieldfile != null || radarLib != null)
                {
                    // The SDK returns an int, which is cast to ResultCode. Any value other than
                    // Success is reported with its numeric code and then aborts through the throw
                    // below.
                    ret = (FE_SDK.ResultCode)feobj.VPUControl.ExtendCommand((int)FE_SDK.ExtendCommandType.UpdateConfigFile, null);
                    if (ret != FE_SDK.ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig",
                                        new object[] { "radargun library or field file", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                        // The message is the same generic text for every abort in this method. The
                        // specific cause is in the event log entry written just before it.
                        throw new Exception("VPU Configuration : Update config file.");
                    }
                    LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig",
                                        new object[] { "radargun library or field file", version, ipaddress, macaddress, evstat.GetStatus() }), true);
                }

                // FirstOrDefault gives null when the package holds no AdminInfo, so a package
                // without an admin list skips this step instead of failing.
                FE_SDK.AdminInfo adminInfo = objlist.FirstOrDefault(item => item is FE_SDK.AdminInfo) as FE_SDK.AdminInfo;
                // The admin list is sent only when the package supplied one and the BesUtil
                // setting allows officer admin list updates. If either is false, nothing is sent
                // or logged.
                if (adminInfo != null && BesUtil.GetOfficerAdminListUpdateEnabled())
                {
                    ret = feobj.VPUControl.GetConfigInterface().SetAdminInfo(adminInfo);
                    if (ret != FE_SDK.ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig",
                                        new object[] { "admin list", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                        throw new Exception("VPU Configuration : Update config file.");
                    }
                    LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig",
                                        new object[] { "admin list", version, ipaddress, macaddress, evstat.GetStatus() }), true);
                }

				// Unlike the FirstOrDefault above, First throws InvalidOperationException when no
				// ClassifyTagList is present. That exception leaves this method and becomes a
				// false return in the caller.
				FE_SDK.ClassifyTagList classifyTagList = objlist.First(item => item is FE_SDK.ClassifyTagList) as FE_SDK.ClassifyTagList;

				if (classifyTagList != null)
                {
                    // The default tag is optional. It stays null if objlist has none, and
                    // RegisterClassify is then called with only the tag list.
                    FE_SDK.DefaultClassifyTag defaultClassifyTag = null;
                    // The loop stops at the first DefaultClassifyTag, so if there are several, the
                    // earliest one in objlist wins.
                    foreach (var item in objlist)
                    {
                        if (item is FE_SDK.DefaultClassifyTag)
                        {
                            defaultClassifyTag = (FE_SDK.DefaultClassifyTag)item;
                            break;
                        }
                    }

                    // The tag list and the default tag are registered in a single call, so a
                    // failure here covers both.
                    ret = feobj.VPUControl.GetConfigInterface().RegisterClassify(classifyTagList, defaultClassifyTag);
                    if (ret != FE_SDK.ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig",
                                        new object[] { "classify list", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                        throw new Exception("VPU Configuration : Update config file.");
                    }
                    LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                            Local.BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig",
                                        new object[] { "classify list", version, ipaddress, macaddress, evstat.GetStatus() }), true);
                }

                // The setting files are applied only if DecompressVer30/Ver40 produced both paths.
                // If either is null or empty, this whole step is skipped without changing send.
                if (!string.IsNullOrEmpty(vpuSettingFile) && !string.IsNullOrEmpty(feSettingFile))
                {
                    // The VPU setting file must be accepted before the FE file is sent. Its
                    // failure clears send and also throws, so the FE update is never attempted.
                    if (feobj.VPUControl.GetConfigInterface().StartRemoteUpdate(vpuSettingFile, FE_SDK.AppliName.Rec, false) != FE_SDK.ResultCode.Success)
                    {
                        send = false;
                        throw new Exception("VPU Configuration : Update config file.");
                    }
                    // A failed FE setting update does not throw. The later steps still run, but
                    // send is false, so the caller skips SetFiveFieldsCoded and reports failure.
                    if (feobj.VPUControl.GetConfigInterface().FESettingUpdate(feSettingFile, FE_SDK.AppliName.Rec) != FE_SDK.ResultCode.Success)
                    {
                        send = false;
                    }
                }

				// First throws if the package holds no ConfigApplication. The same is true for the
				// AudioAllocationInfoVer25 and DefaultInfoVer25 lookups below, and that ends the
				// call with a false result.
				FE_SDK.ConfigApplication configApplicationInfo = objlist.First(item => item is FE_SDK.ConfigApplication) as FE_SDK.ConfigApplication;

				// audioAllocationInfo is the argument passed to SetAudioMuteAllOff when the
				// version and RecMuteOperation checks allow it.
				FE_SDK.AudioAllocationInfoVer25 audioAllocationInfo = objlist.First(item => item is FE_SDK.AudioAllocationInfoVer25) as FE_SDK.AudioAllocationInfoVer25;

				// VPUバージョンチェック（VPU4以前はバージョンチェックしない）
				if (audioAllocationInfo != null && configApplicationInfo != null && (int)feobj.VPUControl.GetVpuVersion() >= 4){	
					// VPU5以降はRecNGマスク(FEから本体通知系など)機能追加によりVPUのAudioMuteAllOffは条件付き設定とする。
					if (configApplicationInfo.RecMuteOperation == false) {
						// audioallocationSetUDPを送信して設定
						ret = feobj.VPUControl.GetConfigInterface().SetAudioMuteAllOff(audioAllocationInfo);
						// A failure here is only logged. ret keeps the failed code for the caller,
						// but send is not changed and execution continues to the IR step.
						if (ret != FE_SDK.ResultCode.Success)
						{
							// The false flag on this log call goes with the CannotUpdateConfig
							// key, and the true flag in the branch below goes with
							// CanUpdateConfig.
							LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, Local.BesOutputLog.StringFormat(
								"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig",
								new object[] { "AudioMuteAllOff", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
						}
						else
						{
							// On success the log entry has no result-code argument, so its object
							// array is one element shorter than the failure entry's.
							LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, Local.BesOutputLog.StringFormat(
								"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig",
								new object[] { "AudioMuteAllOff", version, ipaddress, macaddress, evstat.GetStatus() }), true);
						}
					}
				}

				// DefaultInfo carries the settings passed to SetCameraIRModeToInit.
				FE_SDK.DefaultInfoVer25 DefaultInfo = objlist.First(item => item is FE_SDK.DefaultInfoVer25) as FE_SDK.DefaultInfoVer25;

				// This uses the same version gate as the audio step: GetVpuVersion must cast to 4
				// or higher, and ConfigApplication must be present.
				if (DefaultInfo != null && configApplicationInfo != null && (int)feobj.VPUControl.GetVpuVersion() >= 4){	
					// VPU5以降はRecNGマスク(FEから本体通知系など)機能追加によりVPUのカメラIRMODE INITは条件付き設定とする。
					if (configApplicationInfo.CameraIROperation == false) {
						// The IR reset is sent only when CameraIROperation is false. Otherwise the
						// VPU's current IR mode is left as it is.
						ret = feobj.VPUControl.GetConfigInterface().SetCameraIRModeToInit(DefaultInfo);
						// As with the audio step, a failure here is logged but does not clear send
						// or stop the method.
						if (ret != FE_SDK.ResultCode.Success)
						{
							// This is the last step in the core routine, so a logged failure here
							// is the final entry before control goes back to the caller.
							LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, Local.BesOutputLog.StringFormat(
								"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig",
								new object[] { "CameraIRModeToInit", version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
						}
						else
						{
							LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, Local.BesOutputLog.StringFormat(
								"<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanUpdateConfig",
								new object[] { "CameraIRModeToInit", version, ipaddress, macaddress, evstat.GetStatus() }), true);
						}
					}
				}
			}

            /// <summary>
            /// When ssdonly is true, only SSD info is applied after unpacking, and the rest is
            /// skipped. Otherwise the method runs the full sequence. It returns send, or false if
            /// anything threw.
            /// </summary>
            private bool updateSettingFile_V40(FEObject feobj, string[] list, string tmp, ref FE_SDK.ResultCode ret, string version, bool ssdonly)
            {
                // Parsing the version, unpacking and every SDK step sit inside this try. A
                // malformed version string, a missing objlist entry or any thrown SDK error all
                // end in the catch below.
                try
				{
                    object[] objlist;
                    string[] radarLib = null;
                    string[] fieldfile = null;
                    bool send = true;
                    string vpuSettingFile;
                    string feSettingFile;

                    // VPUのファームウェアバージョンを取得する。
                    string[] vpu_vals = feobj.HardwareInformation.recorderVersion.Split(new char[] { '.' });
                    // Only a major version of exactly 6 selects VpuVer6_0_0. For example, "6.2.1"
                    // splits into 6, 2 and 1 and maps to 6_0_0, while "7.0.0" or "4.1.0" falls
                    // back to VpuVer4_0_0. The minor and patch tests are true for any non-negative
                    // number.
                    FE_SDK.VpuVer40_Detail vpuVersion;
                    // int.Parse needs at least three dot-separated numeric parts. Something like
                    // "6.0" throws IndexOutOfRangeException and the method returns false.
                    if(int.Parse(vpu_vals[0]) == 6 && int.Parse(vpu_vals[1]) >= 0 && int.Parse(vpu_vals[2]) >= 0){
                        vpuVersion = FE_SDK.VpuVer40_Detail.VpuVer6_0_0;
                    }else{
                        vpuVersion = FE_SDK.VpuVer40_Detail.VpuVer4_0_0;
                    }

                    // DecompressVer40 fills every out value. radarLib and fieldfile stay null when
                    // the package has no such files, and those nulls decide which later steps run.
                    FE_SDK.ConfigZip.DecompressVer40(list[0], tmp, vpuVersion, out objlist, out radarLib, out fieldfile, out vpuSettingFile, out feSettingFile);

                    if (fieldfile != null)
                    {
                        string[] fieldname;
                        // getFieldFile turns fieldfile into fieldname. Its slots line up by
                        // position with the fieldtype array, so slot 0 is sent as FieldData, slot
                        // 1 as DefAttrPname, and so on.
                        getFieldFile(fieldfile, out fieldname);
                        FE_SDK.FileType[] fieldtype = {FE_SDK.FileType.FieldData,   FE_SDK.FileType.DefAttrPname,
											FE_SDK.FileType.DefAttrIO,   FE_SDK.FileType.DefAttrRec,
											FE_SDK.FileType.DefAttrFunc};

                        // A null slot is skipped. A failed slot clears send but does not stop the
                        // loop, so the remaining field files are still tried.
                        for (int i = 0; i < fieldname.Length; i++)
                        {
                            if (fieldname[i] != null)
                            {
                                // Each field file is sent for the Rec application with the type
                                // taken from its position. ret is overwritten on every call, so
                                // after the loop it holds the last file's result.
                                ret = feobj.VPUControl.GetConfigInterface().SetListFile(fieldname[i], FE_SDK.AppliName.Rec, fieldtype[i], true); //case 893
              
                                if (ret != FE_SDK.ResultCode.Success)
                                {
                                     send = false;
                                     // The log names the file by its base name only, using
                                     // Path.GetFileName, along with the version, the numeric
                                     // result, the ipaddress and macaddress fields, and evstat's
                                     // status.
                                     LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { Path.GetFileName(fieldname[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                                }
                                else
                                {
                                    LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", new object[] { Path.GetFileName(fieldname[i]), version, ipaddress, macaddress, evstat.GetStatus() }), true);
                                }
                            }
                        }
                    }

                    // If the package holds several CFNRule or SSDInfo objects, the loop keeps the
                    // last one of each. If it holds none, the variable stays null.
                    FE_SDK.CFNRule cfnRule = null;
                    FE_SDK.SSDInfo ssd = null;
                    foreach (object obj in objlist)
                    {
                        if (obj is FE_SDK.CFNRule)
                        {
                            cfnRule = (FE_SDK.CFNRule)obj;
                        }
                        else if (obj is FE_SDK.SSDInfo)
                        {
                            ssd = (FE_SDK.SSDInfo)obj;
                        }
                    }

                    // The SSD-only path stops here, before CFN, radar, the core routine and
                    // five-field registration. With no SSDInfo in the package it returns true
                    // without contacting the VPU after the field files.
                    if (ssdonly)
                    {
                        if (ssd != null)
                        {
                            // A failed SetSSDInfo clears send and leaves its code in ret, but
                            // nothing is logged for it.
                            ret = feobj.VPUControl.GetConfigInterface().SetSSDInfo(ssd);
                            if(ret != FE_SDK.ResultCode.Success)
                            {
                                send = false;
                            }
                        }
                        return send;
                    }

					// The CFN rule is passed by ref and may be null if the package had none. Its
					// result goes into cfnRet, not ret, so a CFN failure is logged but changes
					// neither send nor the caller's ret.
					FE_SDK.ResultCode cfnRet = feobj.VPUControl.GetConfigInterface().RegisterCFNRule(ref cfnRule, FE_SDK.AppliName.Rec);
					if (cfnRet != FE_SDK.ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { "CFN", version, ((int)cfnRet).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                    }
                    // Each radar library file is sent with a null second argument. Failures clear
                    // send and are logged per file, and the loop keeps going through the rest.
                    if (radarLib != null)
                    {
                        for (int i = 0; i < radarLib.Length; i++)
                        {
                            ret = feobj.VPUControl.GetConfigInterface().SendFileToVpu(radarLib[i], null);
                            if (ret != FE_SDK.ResultCode.Success)
                            {
                                send = false;
                                LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { Path.GetFileName(radarLib[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                            }
                            else
                            {
                                LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", new object[] { Path.GetFileName(radarLib[i]), version, ipaddress, macaddress, evstat.GetStatus() }), true);
                            }
                        }
                    }
                    // The core routine runs only if field or radar files came out of the package
                    // and every field-file and radar send so far succeeded. Otherwise admin,
                    // classify, setting-file, audio and IR updates are all skipped.
                    if (fieldfile != null || radarLib != null)
                    {
                        if (send == true)
                        {
                            // send is passed by ref so the core routine can clear it on an FE
                            // setting failure. An exception thrown inside it skips the rest of
                            // this method and goes to the catch.
                            updateSettingFile_V25Core(feobj, ref ret, ref send,
                                    radarLib, fieldfile, vpuSettingFile, feSettingFile, objlist, version);
                        }
                    }
                    // This lookup runs even when the core routine was skipped, so a package with
                    // no ConfigApplication makes First throw, and the method returns false.
                    var configApplicationInfo = objlist.First(item => item is FE_SDK.ConfigApplication) as FE_SDK.ConfigApplication;
                    // The five coded fields are registered only after everything else succeeded.
                    // The SDK result of SetFiveFieldsCoded is not checked, so it cannot change
                    // send.
                    if (send == true && configApplicationInfo != null)
                    {
                        // 5field register last
                        feobj.VPUControl.GetConfigInterface().SetFiveFieldsCoded(configApplicationInfo.FieldAttribute, configApplicationInfo.FieldDefault);
                    }
                    // true means every checked step succeeded. false means at least one field
                    // file, radar file or FE setting update failed. CFN, audio and IR failures are
                    // not counted.
                    return send;
				}
				catch
				{
					// Any exception returns false. ret keeps whatever value was last assigned
					// before the throw, which may be a Success code.
					bool send = false;
                    return send;
                }
            }

            /// <summary>
            /// This follows the same sequence as updateSettingFile_V40 but for packages unpacked
            /// with DecompressVer30. It has no SSD-only mode and no SSD step.
            /// </summary>
            private bool updateSettingFile_V25(FEObject feobj, string[] list, string tmp, ref FE_SDK.ResultCode ret, string version)
            {
                // As in the V40 path, version parsing, unpacking and all SDK calls are inside the
                // try, so any thrown error returns false.
                try
                {
                    object[] objlist;
                    string[] radarLib = null;
                    string[] fieldfile = null;
                    bool send = true;
                    string vpuSettingFile;
                    string feSettingFile;

                    // VPUのファームウェアバージョンを取得する。
                    string[] vpu_vals = feobj.HardwareInformation.recorderVersion.Split(new char[] { '.' });
                    // The checks run from the newest minor version down, and the first match wins.
                    // For example, "5.16.4" gives VpuVer5_16_0, and "5.13.0" fails the 5.13.1 test
                    // but passes the next one because its minor 13 is above 12, giving
                    // VpuVer5_12_1.
                    FE_SDK.VpuVer30_Detail vpuVersion;
                    // Every branch needs a major version of exactly 5. Any other major version,
                    // such as "4.9.9" or "6.0.0", reaches the final else and gets VpuVer5_0_0.
                    if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 21 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_21_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 20 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_20_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 19 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_19_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 17 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_17_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 16 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_16_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 15 && int.Parse(vpu_vals[2]) >= 0)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_15_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && (int.Parse(vpu_vals[1]) > 13 || (int.Parse(vpu_vals[1]) == 13 && int.Parse(vpu_vals[2]) >= 1)))
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_13_1;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && (int.Parse(vpu_vals[1]) > 12 || (int.Parse(vpu_vals[1]) == 12 && int.Parse(vpu_vals[2]) >= 1)))
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_12_1;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && (int.Parse(vpu_vals[1]) >= 11 || ((int.Parse(vpu_vals[1]) >= 10) && int.Parse(vpu_vals[2]) >= 3)))
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_11_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 10)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_10_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 7)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_7_0;
                    }
                    else if(int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 4)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_4_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 3)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_3_0;
                    }
                    else if (int.Parse(vpu_vals[0]) == 5 && int.Parse(vpu_vals[1]) >= 2)
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_2_0;
                    }
                    else
                    {
                        vpuVersion = FE_SDK.VpuVer30_Detail.VpuVer5_0_0;
                    }

                    // DecompressVer30 gives the same set of outputs as the V40 unpacker, so every
                    // step after it mirrors updateSettingFile_V40 apart from the SSD handling.
                    FE_SDK.ConfigZip.DecompressVer30(list[0], tmp, vpuVersion, out objlist, out radarLib, out fieldfile, out vpuSettingFile, out feSettingFile);

                    if (fieldfile != null)
                    {
                        string[] fieldname;
                        // Field file slots are matched by position to the five file types in
                        // fieldtype, in the same order as in the V40 path.
                        getFieldFile(fieldfile, out fieldname);
                        FE_SDK.FileType[] fieldtype = {FE_SDK.FileType.FieldData,   FE_SDK.FileType.DefAttrPname,
											FE_SDK.FileType.DefAttrIO,   FE_SDK.FileType.DefAttrRec,
											FE_SDK.FileType.DefAttrFunc};

                        // Null slots are skipped. A failure clears send and is logged, and the
                        // loop goes on to the next slot.
                        for (int i = 0; i < fieldname.Length; i++)
                        {
                            if (fieldname[i] != null)
                            {
                                ret = feobj.VPUControl.GetConfigInterface().SetListFile(fieldname[i], FE_SDK.AppliName.Rec, fieldtype[i], true); //case 893
              
                                if (ret != FE_SDK.ResultCode.Success)
                                {
                                     send = false;
                                     LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { Path.GetFileName(fieldname[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
								}
                                else
                                {
                                    LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                        BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", new object[] { Path.GetFileName(fieldname[i]), version, ipaddress, macaddress, evstat.GetStatus() }), true);
                                }
                            }
                        }
                    }

                    // Only CFNRule is taken from objlist here. When more than one is present, the
                    // last one is used.
                    FE_SDK.CFNRule cfnRule = null;
                    foreach (object obj in objlist)
                    {
                        if (obj is FE_SDK.CFNRule)
                        {
                            cfnRule = (FE_SDK.CFNRule)obj;
                        }
                    }

					// A CFN failure is logged only. cfnRet is kept apart from ret and send, so it
					// affects neither the return value nor the caller's result code.
					FE_SDK.ResultCode cfnRet = feobj.VPUControl.GetConfigInterface().RegisterCFNRule(ref cfnRule, FE_SDK.AppliName.Rec);
					if (cfnRet != FE_SDK.ResultCode.Success)
                    {
                        LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute, BesOutputLog.StringFormat(
                            "<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { "CFN", version, ((int)cfnRet).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
					}
                    // Radar library files are sent one by one. Each failure clears send and the
                    // remaining files are still tried.
                    if (radarLib != null)
                    {
                        for (int i = 0; i < radarLib.Length; i++)
                        {
                            ret = feobj.VPUControl.GetConfigInterface().SendFileToVpu(radarLib[i], null);
                            if (ret != FE_SDK.ResultCode.Success)
                            {
                                send = false;
                                LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotUpdateConfig", new object[] { Path.GetFileName(radarLib[i]), version, ((int)ret).ToString(), ipaddress, macaddress, evstat.GetStatus() }), false);
                            }
                            else
                            {
                                LogForUpdateRecorder.OutputEventLog((int)LogForUpdateRecorder.BESLogRecorderVPULISTID.ActionExecute,
                                    BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CanSendConfig", new object[] { Path.GetFileName(radarLib[i]), version, ipaddress, macaddress, evstat.GetStatus() }), true);
                            }
                        }
                    }
                    // The core routine is called only when field or radar files were present and
                    // all of them were sent successfully.
                    if (fieldfile != null || radarLib != null)
                    {
                        if (send == true)
                        {
                            updateSettingFile_V25Core(feobj, ref ret, ref send,
                                    radarLib, fieldfile, vpuSettingFile, feSettingFile, objlist, version);
                        }
                    }
                    // First throws if ConfigApplication is absent, which ends in the catch with
                    // false, even when every earlier step succeeded.
                    var configApplicationInfo = objlist.First(item => item is FE_SDK.ConfigApplication) as FE_SDK.ConfigApplication;
                    // SetFiveFieldsCoded runs only while send is still true, and its returned code
                    // is ignored.
                    if (send == true && configApplicationInfo != null)
                    {
                        // 5field register last
                        feobj.VPUControl.GetConfigInterface().SetFiveFieldsCoded(configApplicationInfo.FieldAttribute, configApplicationInfo.FieldDefault);
                    }
					// The return value follows the same rule as in the V40 path: false if any
					// field file, radar file or FE setting update failed.
					return send;
				}
				catch
				{
					// Any exception, whether from a bad version string, unpacking, a missing
					// objlist entry or a throw in the core routine, returns false.
					bool send = false;
                    return send;
                }
            }
        }
		#endregion

#pragma warning restore 0169
#pragma warning restore 0414
#pragma warning restore 0649
	}
}
