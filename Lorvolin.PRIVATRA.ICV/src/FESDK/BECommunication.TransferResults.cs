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
		private void ResultCameraFirmwareUpdate(ULErrorID errorId, ref FileUploadUpdateArgs e)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			UploadUpdateForCam uploadUpdateForCam = new UploadUpdateForCam();
			FileUploadUpdateArgs fileUploadUpdateArgs = new FileUploadUpdateArgs();
			fileUploadUpdateArgs = e;
			fileUploadUpdateArgs = uploadUpdateForCam;
			if (errorId == ULErrorID.EncodeOK)
			{
				string uniqTempFolder = null;
				string uniqTempFolder2 = null;
				try
				{
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					uniqTempFolder2 = TempManager.GetUniqTempFolder(Path.Combine(uniqTempFolder, "BESub"));
					if (uniqTempFolder != null && uniqTempFolder2 != null)
					{
						MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
						string[] files = Directory.GetFiles(uniqTempFolder, "*");
						if (files != null && files.Length != 0)
						{
							foreach (string text in files)
							{
								FileSecurity accessControl = File.GetAccessControl(text);
								FileSystemAccessRule rule = new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow);
								accessControl.AddAccessRule(rule);
								File.SetAccessControl(text, accessControl);
								MGZip.Decompress(text, uniqTempFolder2);
							}
							ResultCode resultCode = this.VPUControl.GetConfigInterface().LockAppFirm("BE");
							if (resultCode == ResultCode.Success)
							{
								this.VPUControl.GetConfigInterface().DeleteAppFirmInVpu();
								long num = this.VPUControl.GetConfigInterface().CalculateCapacity(uniqTempFolder2);
								if (num != 0L && ResultCode.RemainCheck_OK == this.VPUControl.GetConfigInterface().CheckAppFirmSize(num))
								{
									bool flag = false;
									string[] files2 = Directory.GetFiles(uniqTempFolder2, "*");
									foreach (string firmwareFile in files2)
									{
										CameraFirmwareResult cameraFirmwareResult = new CameraFirmwareResult();
										cameraFirmwareResult.cameraModel = Path.GetFileName(firmwareFile);
										FileSecurity accessControl2 = File.GetAccessControl(firmwareFile);
										FileSystemAccessRule rule2 = new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow);
										accessControl2.AddAccessRule(rule2);
										File.SetAccessControl(firmwareFile, accessControl2);
										if (!flag)
										{
											string text2 = this.VPUControl.GetImportUrl();
											text2 = text2 + "/app-firm/" + cameraFirmwareResult.cameraModel;
											if (ResultCode.Success == this.vpuControl.GetConfigInterface().SendFileToVpu(firmwareFile, text2))
											{
												ICVApplication.AppLogger.Info("CameraFirmware:Send to VPU:OK [{0}].", new object[]
												{
													cameraFirmwareResult.cameraModel
												});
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
												flag = true;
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
									this.recordToFailRst(ref fileUploadUpdateArgs, uniqTempFolder2);
									ICVApplication.AppLogger.Error("Capacity of save area in VPU is short.");
								}
							}
							else
							{
								this.recordToFailRst(ref fileUploadUpdateArgs, uniqTempFolder2);
								ICVApplication.AppLogger.Error("Fail to lock");
							}
						}
						else
						{
							this.recordToFailRst(ref fileUploadUpdateArgs, uniqTempFolder2);
							ICVApplication.AppLogger.Error("No camera firmwares.");
						}
					}
					else
					{
						this.recordToFailRst(ref fileUploadUpdateArgs, uniqTempFolder2);
						ICVApplication.AppLogger.Error("Fail to creat folder for camera firm update.");
					}
				}
				catch
				{
					this.recordToFailRst(ref fileUploadUpdateArgs, uniqTempFolder2);
					ICVApplication.AppLogger.Error("Exception occurs in camera firm updating.");
				}
				finally
				{
					try
					{
						e = fileUploadUpdateArgs;
						this.VPUControl.GetConfigInterface().UnLockAppFirm("BE");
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
						CameraFirmwareResult cameraFirmwareResult2 = new CameraFirmwareResult();
						cameraFirmwareResult2.cameraModel = "";
						cameraFirmwareResult2.Result = ULErrorID.FileDownloadError;
						((UploadUpdateForCam)e).camUpdateResult.Add(cameraFirmwareResult2);
					}
				}
				else
				{
					CameraFirmwareResult cameraFirmwareResult3 = new CameraFirmwareResult();
					cameraFirmwareResult3.cameraModel = "";
					cameraFirmwareResult3.Result = ULErrorID.FileDownloadError;
					((UploadUpdateForCam)e).camUpdateResult.Add(cameraFirmwareResult3);
				}
			}
			catch
			{
			}
		}

		private void ResultVPUConfigUpdate(ULErrorID errorId, ref FileUploadUpdateArgs e)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.CompletedButOtherProcess)
			{
				UpdateVersion_Parser updateVersion_Parser = new UpdateVersion_Parser();
				updateVersion_Parser.Open(Path.Combine(this.downloadFolder, "UpdateVersion.xml"));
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
				string str = (VpuType.Ver19 == this.VPUControl.GetVpuVersion()) ? ".c15" : ".crgz";
				try
				{
					uniqTempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "BECom"));
					MGZip.Decompress(progress.GetCurrentFile(), uniqTempFolder);
					string[] files = Directory.GetFiles(uniqTempFolder, "*" + str);
					if (files != null && files.Length != 0)
					{
						string filePath = this.RenameFile(files[0], progress.GetVersion(), str);
						bool flag = true;
						if (string.IsNullOrEmpty(filePath))
						{
							flag = false;
						}
						if (flag)
						{
							string fileName = this.VPUMacAddress.Replace(":", "") + "_" + Path.GetFileName(filePath);
							bool flag2 = File.Exists(Path.Combine(Path.GetDirectoryName(filePath), fileName));
							this.DeleteOtherFile(filePath);
							if (VpuType.Ver19 == this.VPUControl.GetVpuVersion())
							{
								this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.VPUConfigV19, progress.GetVersion());
							}
							else
							{
								bool flag3 = false;
								if (!string.IsNullOrEmpty(progress.GetVersion()))
								{
									this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.VPUConfig, progress.GetVersion());
								}
								else
								{
									flag3 = true;
								}
								try
								{
									File.Move(filePath, Path.Combine(Path.GetDirectoryName(filePath), fileName));
								}
								catch (Exception)
								{
									ICVApplication.AppLogger.Error("");
									filePath = null;
								}
								if (flag3)
								{
									if (flag2)
									{
										((UploadUpdateResult)e).Param = BECommunication.SSDPasswordReceiveStatus.ReReceive;
									}
									else
									{
										((UploadUpdateResult)e).Param = BECommunication.SSDPasswordReceiveStatus.FirstReceive;
									}
								}
							}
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
					string[] array;
					VpuType vpuVersion = this.VPUControl.GetVpuVersion();
					if (VpuType.Ver25 == vpuVersion)
					{
						array = Directory.GetFiles(uniqTempFolder, "wofficerFE.txt");
					}
					else
					{
						array = Directory.GetFiles(uniqTempFolder, "wofficer.txt");
					}
					string[] files = Directory.GetFiles(uniqTempFolder, "wofficerFE.txt");
					ResultCode resultCode = ResultCode.Success;
					ResultCode resultCode2 = ResultCode.Success;
					string text = null;
					bool officerListDynamicUpdate = this.vpuControl.GetOfficerListDynamicUpdate();
					if (array != null && array.Length != 0)
					{
						if (4 <= (int)vpuVersion)
						{
							resultCode = this.VPUControl.GetConfigInterface().SetListFileNoEncodeForAES(array[0], AppliName.FE, FileType.USER01, true);
							this.UserListVersion = progress.GetVersion();
						}
						else if (3 <= (int)vpuVersion)
						{
							if (this.sysInfo != null && !string.IsNullOrEmpty(this.sysInfo.RecorderVersion))
							{
								if (COMMON.UtilFunc.checkVPUAesEncryptVersion(this.sysInfo.RecorderVersion))
								{
									resultCode = this.vpuControl.GetConfigInterface().SendFileToVpu(array[0], null);
								}
								else
								{
									this.DecodeAesFile(array[0]);
									resultCode = this.vpuControl.GetConfigInterface().SendFileToVpu(array[0], null);
								}
							}
							else
							{
								resultCode = ResultCode.Error;
							}
							if (resultCode == ResultCode.Success)
							{
								resultCode2 = this.vpuControl.GetConfigInterface().LoadOfficerList(officerListDynamicUpdate);
							}
						}
						text = array[0];
					}
					if (files != null && files.Length != 0)
					{
						text = files[0];
					}
					if (ResultCode.Success == resultCode)
					{
						this.DecodeAesFile(text);
						if (XORCrypt.XOREncrypt(text, Path.Combine(uniqTempFolder, "wofficer.bin")))
						{
							if (array != null)
							{
								for (int i = 0; i < array.Length; i++)
								{
									File.Delete(array[i]);
								}
							}
							if (files != null)
							{
								for (int i = 0; i < files.Length; i++)
								{
									File.Delete(files[i]);
								}
							}
							string text2 = Path.Combine(Path.Combine(TempManager.GetTempPath(), "BECom"), "comp.mgz");
							MGZip.Compress(Path.GetDirectoryName(text), text2);
							string text3 = this.RenameFile(text2, progress.GetVersion(), ".usr");
							if (!string.IsNullOrEmpty(text3))
							{
								this.DeleteOtherFile(text3);
								this.SetUpdateFileLocalVersion(UpdateVersion_Parser.ConfigType.UserList, progress.GetVersion());
								bool flag = true;
								if ((ResultCode.Success != resultCode2) && (ResultCode.NotLoadOfficerForInvalidFile != resultCode2))
								{
									flag = false;
								}
								else if (!officerListDynamicUpdate)
								{
									flag = false;
								}
								this.SetVpuSwitch(flag);
								if (2 <= (int)vpuVersion)
								{
									this.vpuControl.GUINotify(NotifyCode.UpdatedOfficerList, new object[]
									{
										this.fileTransfer.RemoteHostName
									});
								}
							}
							File.Delete(text2);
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
						if (4 <= (int)vpuVersion)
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

		private void ResultLoggingFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				this.DeleteLogFile(progress, true);
			}
		}

		private void ResultTrashFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.fileTransfer.GetProgress();
			if (errorId == ULErrorID.EncodeOK)
			{
				this.DeleteTrashFile(progress, true);
			}
		}

		private void ResultVideoFiles(ULErrorID errorId)
		{
			IFileTransferProgress progress = this.videoTransfer.GetProgress();
			string currentFile = this.videoProgress.GetCurrentFile();
			string valueNotError = (this.videoProgress.GetFileList() != null && this.videoProgress.GetFileList().Length != 0) ? this.videoProgress.GetFileList()[0] : null;
			if (ULErrorUtl.IsSuccess(errorId))
			{
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Done);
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
				this.videoProgress.NextFileList();
				if (ULErrorID.CompletedButOtherProcess == errorId)
				{
					this.bufferingThread.WaitForStopDownloadingFile(currentFile);
				}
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
			if (ULErrorID.ExportInProgress == errorId)
			{
				this.videoProgress.NextFile();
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
						this.vpuControl.ExtendCommand(4097, null);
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
						this.vpuControl.ExtendCommand(4097, null);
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
						this.vpuControl.ExtendCommand(4097, null);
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
						this.vpuControl.ExtendCommand(4097, null);
					}
				}
				catch
				{
					ICVApplication.AppLogger.Error("Cannot change mode(-2)");
				}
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
				this.videoProgress.ChangeUploadState(currentFile, VideoFileTransferProgress.FileInformation.UploadStatus.Error);
				try
				{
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
				this.videoProgress.NextFileList();
				this.downloadVideo.Stop();
			}
		}
	}
}
