/*
 * Handles the outcome of finished back-end transfers. Firmware, device configuration, user list
 * and permission list packages are each unpacked into a unique temporary folder. They are then
 * forwarded to the device or stored locally, and the downloaded package and the folder are deleted
 * in finally blocks. Video uploads instead map each result code onto per-file state in
 * videoProgress, callbacks through vpuControl, and a choice between starting the next file,
 * deleting the local copy or ending the run. Every handler reads the current file from
 * fileTransfer or videoTransfer progress, so it must run while that progress still describes the
 * file just finished.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Markup;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	public partial class BECommunication : FEDisposable, IBECommunication
	{
		/// <summary>
		/// Handles a camera firmware result. On EncodeOK the outer package is unpacked into
		/// uniqTempFolder and each archive inside it into subTempFolder. The "BE" firmware area is
		/// then locked, its old contents are deleted, the new size is checked, and every firmware
		/// file is sent with its own result entry. On CompletedButOtherProcess the FE notifier is
		/// reset instead. The two checks are independent if statements.
		/// </summary>
		private void ResultCameraFirmwareUpdate(ULErrorID errorId, ref FileUploadUpdateArgs e)
		{
			// Taken once so the finally block can delete the same downloaded package that was
			// unpacked.
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			UploadUpdateForCam uploadUpdateForCam = new UploadUpdateForCam();
			FileUploadUpdateArgs fileUploadUpdateArgs = new FileUploadUpdateArgs();
			fileUploadUpdateArgs = e;
			// Per-camera results accumulate in this new UploadUpdateForCam. It is written back to
			// the caller through e in the finally block, and both the send loop and
			// recordToFailRst cast it to reach camUpdateResult.
			fileUploadUpdateArgs = uploadUpdateForCam;
			if (errorId == ULErrorID.EncodeOK)
			{
				string uniqTempFolder = null;
				string subTempFolder = null;
				try
				{
					// The sub folder is created inside uniqTempFolder, so the single recursive
					// delete in the finally block removes both levels.
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					subTempFolder = TempManager.GetUniqTempFolder(Path.Combine(uniqTempFolder, "BESub"));
					// If either folder path is null, recordToFailRst records a single entry with
					// an empty model name.
					if (uniqTempFolder != null && subTempFolder != null)
					{
						MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
						string[] files = Directory.GetFiles(uniqTempFolder, "*");
						if (files != null && files.Length != 0)
						{
							foreach (string archiveFile in files)
							{
								// AddAccessRule adds a FullControl allow rule for the current
								// Windows user alongside the existing rules before the ACL is
								// written back, then the archive is unpacked again.
								FileSecurity accessControl = File.GetAccessControl(archiveFile);
								FileSystemAccessRule rule = new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow);
								accessControl.AddAccessRule(rule);
								File.SetAccessControl(archiveFile, accessControl);
								MGZip.Decompress(archiveFile, subTempFolder);
							}
							// The lock is taken before anything on the device changes. The finally
							// block calls UnLockAppFirm("BE") even when locking failed or an
							// exception occurred.
							ResultCode resultCode = this.VPUControl.GetConfigInterface().LockAppFirm("BE");
							if (resultCode == ResultCode.Success)
							{
								// Runs before the size check, so the existing firmware is deleted
								// whether or not the check that follows passes.
								this.VPUControl.GetConfigInterface().DeleteAppFirmInVpu();
								long firmwareSize = this.VPUControl.GetConfigInterface().CalculateCapacity(subTempFolder);
								// A calculated size of zero, for example an empty sub folder,
								// takes the same failure path as a failed capacity check.
								if (firmwareSize != 0L && ResultCode.RemainCheck_OK == this.VPUControl.GetConfigInterface().CheckAppFirmSize(firmwareSize))
								{
									// After the first failed send, the remaining files are not
									// sent but still get a FileDownloadError entry. The result
									// list therefore holds one entry per file. Example: A, B and C
									// with B failing gives A NoneOperation, B FileDownloadError
									// and C FileDownloadError without a send.
									bool sendFailed = false;
									string[] firmwareFiles = Directory.GetFiles(subTempFolder, "*");
									foreach (string firmwareFile in firmwareFiles)
									{
										CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
										cameraFirmwareResult.cameraModel = Path.GetFileName(firmwareFile);
										FileSecurity firmwareAccessControl = File.GetAccessControl(firmwareFile);
										FileSystemAccessRule firmwareRule = new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow);
										firmwareAccessControl.AddAccessRule(firmwareRule);
										File.SetAccessControl(firmwareFile, firmwareAccessControl);
										if (!sendFailed)
										{
											string firmwareUrl = this.VPUControl.GetImportUrl();
											// Target is the import URL plus "/app-firm/" plus the
											// file name. For a file named cam1,
											// "<importUrl>/app-firm/cam1".
											firmwareUrl = firmwareUrl + "/app-firm/" + cameraFirmwareResult.cameraModel;
											if (ResultCode.Success == this.vpuControl.GetConfigInterface().SendFileToVpu(firmwareFile, firmwareUrl))
											{
												ICVApplication.AppLogger.Info("CameraFirmware:Send to VPU:OK [{0}].", new object[]
												{
													cameraFirmwareResult.cameraModel
												});
												// A successful send is reported as NoneOperation,
												// not as a distinct success code.
												cameraFirmwareResult.Result = ULErrorID.NoneOperation;
												((UploadUpdateForCam)fileUploadUpdateArgs).camUpdateResult.Add(cameraFirmwareResult);
											}
											else
											{
												ICVApplication.AppLogger.Error("CameraFirmware:Send to VPU:NG [{0}].", new object[]
												{
													cameraFirmwareResult.cameraModel
												});
												cameraFirmwareResult.Result = ULErrorID.FileDownloadError;
												((UploadUpdateForCam)fileUploadUpdateArgs).camUpdateResult.Add(cameraFirmwareResult);
												sendFailed = true;
											}
										}
										else
										{
											ICVApplication.AppLogger.Error("CameraFirmware:Send to VPU:NG [{0}].", new object[]
											{
												cameraFirmwareResult.cameraModel
											});
											cameraFirmwareResult.Result = ULErrorID.FileDownloadError;
											((UploadUpdateForCam)fileUploadUpdateArgs).camUpdateResult.Add(cameraFirmwareResult);
										}
									}
								}
								else
								{
									// Records one failure per file already unpacked into
									// subTempFolder, so the caller sees which cameras were
									// skipped.
									this.recordToFailRst(ref fileUploadUpdateArgs, subTempFolder);
									ICVApplication.AppLogger.Error("Capacity of save area in VPU is short.");
								}
							}
							else
							{
								this.recordToFailRst(ref fileUploadUpdateArgs, subTempFolder);
								ICVApplication.AppLogger.Error("Fail to lock");
							}
						}
						else
						{
							this.recordToFailRst(ref fileUploadUpdateArgs, subTempFolder);
							ICVApplication.AppLogger.Error("No camera firmwares.");
						}
					}
					else
					{
						this.recordToFailRst(ref fileUploadUpdateArgs, subTempFolder);
						ICVApplication.AppLogger.Error("Fail to creat folder for camera firm update.");
					}
				}
				catch
				{
					// Entries already added by the send loop stay in the list, and recordToFailRst
					// appends one failure per file in subTempFolder after them. If the exception
					// came before subTempFolder was set, a single empty-name entry is added
					// instead.
					this.recordToFailRst(ref fileUploadUpdateArgs, subTempFolder);
					ICVApplication.AppLogger.Error("Exception occurs in camera firm updating.");
				}
				finally
				{
					try
					{
						// Hands the result object back first, so the caller gets it even if
						// unlocking or deleting below throws.
						e = fileUploadUpdateArgs;
						this.VPUControl.GetConfigInterface().UnLockAppFirm("BE");
						// Deletes the downloaded package; any failure here is ignored together
						// with the unlock.
						File.Delete(progress.GetCurrentFile());
					}
					catch
					{
					}
					try
					{
						if (!string.IsNullOrEmpty(uniqTempFolder))
						{
							// Recursive, so subTempFolder and all unpacked files go with it.
							Directory.Delete(uniqTempFolder, true);
						}
					}
					catch
					{
					}
				}
			}
			// Also reached when errorId was not EncodeOK; only resets the FE notifier, ignoring
			// any exception.
			if (ULErrorID.CompletedButOtherProcess == errorId)
			{
				try
				{
					this.notifyFE.Reset();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Appends one FileDownloadError entry per file name in tmpsub. If tmpsub is null or the
		/// folder is empty, it appends a single entry with an empty model name, so the caller
		/// always sees at least one failure. Any exception, such as a missing folder or e not being
		/// an UploadUpdateForCam, is swallowed.
		/// </summary>
		private void recordToFailRst(ref FileUploadUpdateArgs e, string tmpsub)
		{
			try
			{
				if (tmpsub != null)
				{
					string[] files = Directory.GetFiles(tmpsub, "*");
					if (files != null && files.Length != 0)
					{
						foreach (string path in files)
						{
							CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
							cameraFirmwareResult.cameraModel = Path.GetFileName(path);
							cameraFirmwareResult.Result = ULErrorID.FileDownloadError;
							((UploadUpdateForCam)e).camUpdateResult.Add(cameraFirmwareResult);
						}
					}
					else
					{
						CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
						cameraFirmwareResult.cameraModel = "";
						cameraFirmwareResult.Result = ULErrorID.FileDownloadError;
						((UploadUpdateForCam)e).camUpdateResult.Add(cameraFirmwareResult);
					}
				}
				else
				{
					CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
					cameraFirmwareResult.cameraModel = "";
					cameraFirmwareResult.Result = ULErrorID.FileDownloadError;
					((UploadUpdateForCam)e).camUpdateResult.Add(cameraFirmwareResult);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handles a device configuration result. On CompletedButOtherProcess the stored old and
		/// current versions for the configuration entry in UpdateVersion.xml are set to empty and
		/// the FE notifier is reset. On EncodeOK the package is unpacked and its first
		/// configuration file is renamed with the transfer version. For non-Ver19 devices that file
		/// is also moved to a name prefixed with the device MAC address.
		/// </summary>
		private void ResultVPUConfigUpdate(ULErrorID errorId, ref FileUploadUpdateArgs e)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.CompletedButOtherProcess)
			{
				UpdateVersion_Parser updateVersion_Parser = new UpdateVersion_Parser();
				updateVersion_Parser.Open(Path.Combine(this.downloadFolder, "UpdateVersion.xml"));
				// Ver19 devices keep their versions under VPUConfigV19; every other version uses
				// VPUConfig.
				if (VpuType.Ver19 == this.VPUControl.GetVpuVersion())
				{
					updateVersion_Parser.SetOldVersion(UpdateVersion_Parser.ConfigType.VPUConfigV19, "");
					updateVersion_Parser.SetVersion(UpdateVersion_Parser.ConfigType.VPUConfigV19, "");
				}
				else
				{
					updateVersion_Parser.SetOldVersion(UpdateVersion_Parser.ConfigType.VPUConfig, "");
					updateVersion_Parser.SetVersion(UpdateVersion_Parser.ConfigType.VPUConfig, "");
				}
				// Parser problems are collected in ErrorMsgList rather than thrown. They are
				// logged in the finally block after the reset attempt.
				updateVersion_Parser.Close();
				try
				{
					this.notifyFE.Reset();
				}
				catch
				{
				}
				finally
				{
					if (updateVersion_Parser.ErrorMsgList.Count > 0)
					{
						foreach (Exception exception in updateVersion_Parser.ErrorMsgList)
						{
							ICVApplication.AppLogger.Error("Exception has occurred in the XML file.", exception);
						}
					}
				}
			}
			if (ULErrorID.EncodeOK == errorId)
			{
				string uniqTempFolder = null;
				// The configuration file extension depends on the device version and also becomes
				// the extension passed to RenameFile.
				string configExtension = (VpuType.Ver19 == this.VPUControl.GetVpuVersion()) ? ".c15" : ".crgz";
				try
				{
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
					// Only files with the chosen extension are considered. When several match,
					// only files[0] is used, and Directory.GetFiles does not guarantee an order.
					string[] files = Directory.GetFiles(uniqTempFolder, "*" + configExtension);
					if (files != null && files.Length != 0)
					{
						// An empty or null result from RenameFile sends control to the else
						// branch, whose delete attempt ignores any exception.
						string filePath = this.RenameFile(files[0], progress.GetVersion(), configExtension);
						bool isRenamed = true;
						if (string.IsNullOrEmpty(filePath))
						{
							isRenamed = false;
						}
						if (isRenamed)
						{
							// MAC colons are removed and the result is joined to the file name.
							// For example, 00:11:22:33:44:55 with cfg.crgz gives
							// 001122334455_cfg.crgz in the same directory.
							string fileName = this.VPUMacAddress.Replace(":", "") + "_" + Path.GetFileName(filePath);
							// Checked before DeleteOtherFile and the move below, so it tells
							// whether a MAC-named copy was already present from an earlier
							// receipt.
							bool receivedBefore = File.Exists(Path.Combine(Path.GetDirectoryName(filePath), fileName));
							this.DeleteOtherFile(filePath);
							// Ver19 records the version (even an empty one) and skips both the
							// MAC-named move and the receive-status parameter.
							if (VpuType.Ver19 == this.VPUControl.GetVpuVersion())
							{
								this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.VPUConfigV19, progress.GetVersion());
							}
							else
							{
								// With no transfer version the local version is not updated.
								// Instead e, cast to UploadUpdateResult, gets ReReceive or
								// FirstReceive depending on receivedBefore. If that cast fails,
								// the outer catch also skips the callback at the end.
								bool versionMissing = false;
								if (!string.IsNullOrEmpty(progress.GetVersion()))
								{
									this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.VPUConfig, progress.GetVersion());
								}
								else
								{
									versionMissing = true;
								}
								try
								{
									// A failed move is logged and filePath is cleared, but the
									// received-config callback below still fires.
									File.Move(filePath, Path.Combine(Path.GetDirectoryName(filePath), fileName));
								}
								catch (Exception)
								{
									ICVApplication.AppLogger.Error("");
									filePath = null;
								}
								if (versionMissing)
								{
									if (receivedBefore)
									{
										((UploadUpdateResult)e).Param = BECommunication.SSDPasswordReceiveStatus.ReReceive;
									}
									else
									{
										((UploadUpdateResult)e).Param = BECommunication.SSDPasswordReceiveStatus.FirstReceive;
									}
								}
							}
							// Raised for every renamed file on both version paths, including when
							// the move above failed.
							this.vpuControl.Callback(NotifyCode.ReceivedConfigDataFromServer, Array.Empty<object>());
						}
						else
						{
							try
							{
								File.Delete(filePath);
							}
							catch
							{
							}
						}
					}
				}
				catch
				{
				}
				finally
				{
					try
					{
						File.Delete(progress.GetCurrentFile());
					}
					catch
					{
					}
					try
					{
						if (!string.IsNullOrEmpty(uniqTempFolder))
						{
							Directory.Delete(uniqTempFolder, true);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Handles a user list result. The package is unpacked, then the officer list is pushed to
		/// the device in a way that depends on its version. After that it is decrypted, written as
		/// wofficer.bin, recompressed under the transfer version with the .usr extension, and
		/// recorded as the local user list. resultCode and loadResult start at Success, so devices
		/// below Ver20 skip the device steps and still store the list locally.
		/// </summary>
		private void ResultUserList(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				string uniqTempFolder = null;
				try
				{
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
					string[] officerFiles;
					VpuType vpuVersion = this.VPUControl.GetVpuVersion();
					// Ver25 reads the FE variant of the officer file; other versions read
					// wofficer.txt.
					if (VpuType.Ver25 == vpuVersion)
					{
						officerFiles = Directory.GetFiles(uniqTempFolder, "wofficerFE.txt");
					}
					else
					{
						officerFiles = Directory.GetFiles(uniqTempFolder, "wofficer.txt");
					}
					string[] files = Directory.GetFiles(uniqTempFolder, "wofficerFE.txt");
					ResultCode resultCode = ResultCode.Success;
					ResultCode loadResult = ResultCode.Success;
					string officerListFile = null;
					bool officerListDynamicUpdate = this.vpuControl.GetOfficerListDynamicUpdate();
					if (officerFiles != null && officerFiles.Length != 0)
					{
						// Ver30 and above hand the file to SetListFileNoEncodeForAES as USER01 and
						// remember the transfer version in UserListVersion. LoadOfficerList is not
						// called on this path, so loadResult stays Success.
						if (VpuType.Ver30 <= vpuVersion)
						{
							resultCode = this.VPUControl.GetConfigInterface().SetListFileNoEncodeForAES(officerFiles[0], AppliName.FE, FileType.USER01, true);
							this.UserListVersion = progress.GetVersion();
						}
						else if (VpuType.Ver20 <= vpuVersion)
						{
							// Ver20 up to Ver30 need the recorder version. If the recorder passes
							// checkVPUAesEncryptVersion the file is sent as is; otherwise it is
							// decoded first and then sent.
							if (this.sysInfo != null && !string.IsNullOrEmpty(this.sysInfo.RecorderVersion))
							{
								if (COMMON.UtilFunc.checkVPUAesEncryptVersion(this.sysInfo.RecorderVersion))
								{
									resultCode = this.vpuControl.GetConfigInterface().SendFileToVpu(officerFiles[0], null);
								}
								else
								{
									this.DecodeAesFile(officerFiles[0]);
									resultCode = this.vpuControl.GetConfigInterface().SendFileToVpu(officerFiles[0], null);
								}
							}
							else
							{
								// Without system info or a recorder version the send is treated as
								// failed, which skips both the officer list load and the local
								// save below.
								resultCode = ResultCode.Error;
							}
							if (resultCode == ResultCode.Success)
							{
								loadResult = this.vpuControl.GetConfigInterface().LoadOfficerList(officerListDynamicUpdate);
							}
						}
						officerListFile = officerFiles[0];
					}
					// A wofficerFE.txt, when present, replaces the version-selected file as the
					// source for the local copy. On Ver25 both refer to the same file.
					if (files != null && files.Length != 0)
					{
						officerListFile = files[0];
					}
					if (ResultCode.Success == resultCode)
					{
						this.DecodeAesFile(officerListFile);
						// Only when wofficer.bin is written are the plain text lists deleted. The
						// compressed package then holds wofficer.bin and any other unpacked files,
						// but not the text lists.
						if (XORCrypt.XOREncrypt(officerListFile, Path.Combine(uniqTempFolder, "wofficer.bin")))
						{
							if (officerFiles != null)
							{
								for (int i = 0; i < officerFiles.Length; i++)
								{
									File.Delete(officerFiles[i]);
								}
							}
							if (files != null)
							{
								for (int i = 0; i < files.Length; i++)
								{
									File.Delete(files[i]);
								}
							}
							// Fixed path under the BECom temp directory. It is deleted at the end
							// whether or not RenameFile left it in place, and File.Delete does not
							// throw for a missing file.
							string compressedFile = Path.Combine(Path.Combine(TempManager.GetTempPath(), "BECom"), "comp.mgz");
							MGZip.Compress(Path.GetDirectoryName(officerListFile), compressedFile);
							string renamedFile = this.RenameFile(compressedFile, progress.GetVersion(), ".usr");
							if (!string.IsNullOrEmpty(renamedFile))
							{
								this.DeleteOtherFile(renamedFile);
								this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.UserList, progress.GetVersion());
								bool vpuSwitch = true;
								// True only when loadResult is Success or
								// NotLoadOfficerForInvalidFile and dynamic update is enabled.
								// Example: loadResult Success with dynamic update off gives false;
								// loadResult Error gives false regardless.
								if ((ResultCode.Success != loadResult) && (ResultCode.NotLoadOfficerForInvalidFile != loadResult))
								{
									vpuSwitch = false;
								}
								else if (!officerListDynamicUpdate)
								{
									vpuSwitch = false;
								}
								this.SetVpuSwitch(vpuSwitch);
								// Only Ver19 and above are told the officer list changed, with the
								// remote host name as argument.
								if (VpuType.Ver19 <= vpuVersion)
								{
									this.vpuControl.GUINotify(NotifyCode.UpdatedOfficerList, new object[]
									{
										this.fileTransfer.RemoteHostName
									});
								}
							}
							// Runs only when XOR encryption succeeded.
							File.Delete(compressedFile);
						}
					}
				}
				catch
				{
				}
				finally
				{
					try
					{
						File.Delete(progress.GetCurrentFile());
					}
					catch
					{
					}
					try
					{
						if (!string.IsNullOrEmpty(uniqTempFolder))
						{
							Directory.Delete(uniqTempFolder, true);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Handles a user permission list result. On EncodeOK, user04.xml is unpacked and, for
		/// Ver30 and above, stored as USER04 through SetListFileNoEncodeForAES, whose result is not
		/// checked. Older versions store nothing, but the package and temp folder are still
		/// deleted.
		/// </summary>
		private void ResultUserPermissionList(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				string uniqTempFolder = null;
				try
				{
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
					VpuType vpuVersion = this.VPUControl.GetVpuVersion();
					string[] files = Directory.GetFiles(uniqTempFolder, "user04.xml");
					this.vpuControl.GetOfficerListDynamicUpdate();
					if (files != null && files.Length != 0)
					{
						if (VpuType.Ver30 <= vpuVersion)
						{
							this.VPUControl.GetConfigInterface().SetListFileNoEncodeForAES(files[0], AppliName.FE, FileType.USER04, true);
						}
					}
				}
				catch
				{
				}
				finally
				{
					try
					{
						File.Delete(progress.GetCurrentFile());
					}
					catch
					{
					}
					try
					{
						if (!string.IsNullOrEmpty(uniqTempFolder))
						{
							Directory.Delete(uniqTempFolder, true);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// On EncodeOK, hands the transfer progress to DeleteLogFile with true; other results leave
		/// the logs untouched.
		/// </summary>
		private void ResultLoggingFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				this.DeleteLogFile(progress, true);
			}
		}

		/// <summary>
		/// On EncodeOK, hands the transfer progress to DeleteTrashFile with true; other results
		/// leave the files untouched.
		/// </summary>
		private void ResultTrashFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				this.DeleteTrashFile(progress, true);
			}
		}

		/// <summary>
		/// Handles each video upload result. Success codes are handled first and return; the
		/// specific codes after that each end with their own cleanup. progress comes from
		/// videoTransfer while the file name and per-file state come from videoProgress, so both
		/// must describe the same upload.
		/// </summary>
		private void ResultVideoFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.videoTransfer.GetProgress();
			string currentFile = this.videoProgress.GetCurrentFile();
			// The head of the file list is captured before NextFileList advances it, so deletions
			// below target the entry that was current when the result arrived. It is null for an
			// empty list.
			string valueNotError = (this.videoProgress.GetFileList() != null && this.videoProgress.GetFileList().Length != 0) ? this.videoProgress.GetFileList()[0] : null;
			if (ULErrorUtl.IsSuccess(errorId))
			{
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Done);
				// A NoneOperation result marks the file as not deletable.
				this.videoProgress.SetDeletable(currentFile, ULErrorID.NoneOperation != errorId);
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.EndFileTransfer,
						currentFile,
						this.IsLastFile()
					});
				}
				catch
				{
				}
				// The list advances before the buffering wait and the delete below.
				this.videoProgress.NextFileList();
				if (ULErrorID.CompletedButOtherProcess == errorId)
				{
					// For CompletedButOtherProcess, waits until the buffering thread has stopped
					// downloading this file before it can be deleted.
					this.bufferingThread.WaitForStopDownloadingFile(currentFile);
				}
				// If deleting fails, the file is marked Error and all its HDD buffering states are
				// set to No.
				if (this.videoProgress.CanDeleteContents(valueNotError))
				{
					ResultCode resultCode = this.DeleteVideoFile(progress, valueNotError, true, valueNotError);
					if (resultCode != ResultCode.Success)
					{
						this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
						this.videoProgress.ChangeBufferStateAll(currentFile, VideoFileTransferProgress.FileInformation.HddBufferingStatus.No);
					}
				}
				return;
			}
			// Advances to the next file and restarts its transfer when it is not finished. The
			// transfer resumes directly from the saved offset without HDD buffering, or through
			// the buffered path when buffering is on. The file is then marked Exporting and
			// StartFileTransfer is reported with its total size.
			if (ULErrorID.ExportInProgress == errorId)
			{
				this.videoProgress.NextFile();
				// Example: a current file progress of 40 restarts the transfer, while 100 restarts
				// nothing.
				if (100 > progress.GetCurrentFileProgress())
				{
					if (!this.bufferingThread.UseHDDBuffering)
					{
						this.downloadVideo.Start(progress.GetCurrentFile(), progress.GetCurrentFileOffset());
					}
					else
					{
						this.startOneFileTransferWithBuffering();
					}
				}
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Exporting);
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.StartFileTransfer,
						currentFile,
						this.videoProgress.GetUploadTotalSize(currentFile)
					});
					return;
				}
				catch
				{
					return;
				}
			}
			// Reports the end of the file. Without HDD buffering the local copy is deleted; with
			// buffering nothing more happens.
			if (ULErrorID.ExportCompleted == errorId)
			{
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.EndFileTransfer,
						currentFile,
						this.IsLastFile()
					});
				}
				catch
				{
				}
				if (!this.bufferingThread.UseHDDBuffering)
				{
					DirFileUtil.DeleteFile(progress.GetCurrentFile());
					return;
				}
			}
			else if (ULErrorID.IntegrityCheckError == errorId)
			{
				// Reports the integrity error and the end of the file, deletes the file and moves
				// on to the next list entry, so the run continues.
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.IntegrityCheckError,
						currentFile
					});
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.EndFileTransfer,
						currentFile,
						this.IsLastFile()
					});
				}
				catch
				{
				}
				if (progress != null)
				{
					ICVApplication.AppLogger.Error(progress.GetCurrentFile());
				}
				this.DeleteVideoFile(progress, null, true, valueNotError);
				this.videoProgress.NextFileList();
				return;
			}
			else if (ULErrorID.Completed == errorId)
			{
				// The whole run is over: uploading is cleared, completion is reported to the
				// device and the buffering side, and auto-upload mode is ended unless the upload
				// was manual. With HDD buffering, the file list is refreshed and announced.
				this.isFileUploading = false;
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.CompleteFileTransfer
					});
					this.BufferingNotify(NotifyCode.FileUpload, new object[]
					{
						false
					});
				}
				catch
				{
				}
				try
				{
					if (!this.videoTransfer.ManualUpload)
					{
						this.vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
					}
				}
				catch
				{
					ICVApplication.AppLogger.Error("Cannot change mode(-2)");
				}
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.UpdateFileList();
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.ChangeFileListInSd
					});
					return;
				}
			}
			else if (ULErrorID.StopUploadByUser == errorId)
			{
				// Abort state is set, and the aborted file name reported, only when progress is
				// present; otherwise the abort callback carries null.
				if (progress != null)
				{
					this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Abort);
				}
				this.isFileUploading = false;
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.AbortFileTransfer,
						(progress == null) ? null : this.videoProgress.GetCurrentFile()
					});
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.CompleteFileTransfer
					});
					this.BufferingNotify(NotifyCode.FileUpload, new object[]
					{
						false
					});
				}
				catch
				{
				}
				try
				{
					if (!this.videoTransfer.ManualUpload)
					{
						this.vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
					}
				}
				catch
				{
					ICVApplication.AppLogger.Error("Cannot change mode(-2)");
				}
				if (progress != null)
				{
					ICVApplication.AppLogger.Error(progress.GetCurrentFile());
				}
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.DeleteVideoFile(progress, null, false, valueNotError);
					this.UpdateFileList();
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.ChangeFileListInSd
					});
				}
				else
				{
					this.DeleteVideoFile(progress, null, true, valueNotError);
				}
				this.downloadVideo.Stop();
				return;
			}
			else if (ULErrorID.UploadCapacity == errorId)
			{
				// Reports the capacity failure and deletes the file, but leaves isFileUploading
				// set and sends no CompleteFileTransfer.
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.FileUploadCapacity,
						currentFile
					});
				}
				catch
				{
				}
				ICVApplication.AppLogger.Error("Cannot upload VideoFile({0}) / {1}", new object[]
				{
					(progress != null) ? progress.GetCurrentFile() : "unknown",
					errorId.ToString()
				});
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.DeleteVideoFile(progress, null, false, valueNotError);
				}
				else
				{
					this.DeleteVideoFile(progress, null, true, valueNotError);
				}
				this.downloadVideo.Stop();
				return;
			}
			else if (ULErrorID.AuthenticationError == errorId)
			{
				// Only marks the file and reports the failed connection; nothing is deleted before
				// the download stops.
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.FailedConnectToServer,
						currentFile
					});
				}
				catch
				{
				}
				this.downloadVideo.Stop();
				return;
			}
			else if (ULErrorID.ServerStorageError == errorId)
			{
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				this.isFileUploading = false;
				// Stops the transfer without an abort notification before the error and completion
				// callbacks go out.
				this.videoTransfer.StopNotNotifyAbort();
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.FileUploadError,
						currentFile
					});
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.CompleteFileTransfer
					});
					this.BufferingNotify(NotifyCode.FileUpload, new object[]
					{
						false
					});
				}
				catch
				{
				}
				try
				{
					if (!this.videoTransfer.ManualUpload)
					{
						this.vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
					}
				}
				catch
				{
					ICVApplication.AppLogger.Error("Cannot change mode(-2)");
				}
				if (progress != null)
				{
					ICVApplication.AppLogger.Error(progress.GetCurrentFile());
				}
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.DeleteVideoFile(progress, null, false, valueNotError);
					this.UpdateFileList();
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.ChangeFileListInSd
					});
				}
				else
				{
					this.DeleteVideoFile(progress, null, true, valueNotError);
				}
				this.downloadVideo.Stop();
				return;
			}
			else if (ULErrorID.RecorderSoftwareError == errorId)
			{
				// Reports an upload error, the end of the file and completion of the run together,
				// and ends auto-upload mode unless the upload was manual.
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				this.isFileUploading = false;
				try
				{
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.FileUploadError,
						currentFile
					});
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.EndFileTransfer,
						currentFile,
						this.IsLastFile()
					});
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.CompleteFileTransfer
					});
				}
				catch
				{
				}
				try
				{
					if (!this.videoTransfer.ManualUpload)
					{
						this.vpuControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, null);
					}
				}
				catch
				{
					ICVApplication.AppLogger.Error("Cannot change mode(-2)");
				}
				// Unlike the other error branches, deletes with true even when HDD buffering is
				// on.
				this.DeleteVideoFile(progress, null, true, valueNotError);
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.UpdateFileList();
					this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
					{
						ResultCode.ChangeFileListInSd
					});
					return;
				}
			}
			else if (!ULErrorUtl.IsSuccess(errorId))
			{
				// Covers all remaining failures; errorId values that IsSuccess accepts are
				// returned from the first branch, so none reach here.
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				try
				{
					// ULNotLogin is reported to the device as busy; every other code here is
					// reported as an upload error.
					if (ULErrorID.ULNotLogin == errorId)
					{
						this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
						{
							ResultCode.FileUploadBusy,
							currentFile
						});
					}
					else
					{
						this.vpuControl.Callback(NotifyCode.FileUpload, new object[]
						{
							ResultCode.FileUploadError,
							currentFile
						});
					}
				}
				catch
				{
				}
				ICVApplication.AppLogger.Error("Cannot upload VideoFile({0}) / {1}", new object[]
				{
					(progress != null) ? progress.GetCurrentFile() : "unknown",
					errorId.ToString()
				});
				if (this.bufferingThread.UseHDDBuffering)
				{
					this.DeleteVideoFile(progress, null, false, valueNotError);
				}
				else
				{
					this.DeleteVideoFile(progress, null, true, valueNotError);
				}
				// The list advances before the download stops, so the next start begins after the
				// failed entry.
				this.videoProgress.NextFileList();
				this.downloadVideo.Stop();
			}
		}
	}
}
