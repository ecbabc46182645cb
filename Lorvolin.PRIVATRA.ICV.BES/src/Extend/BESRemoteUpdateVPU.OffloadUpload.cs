/*
 * Runs one offload upload pass for a VPU device, in two variants that share one per-clip loop.
 * Each variant switches the device into upload mode through evstat or VPUControl, fetches the clip
 * list, and looks up offload rule info by serial number. For each clip it drops zero-size files,
 * skips contents that cannot be used, gets upload parameters, and evaluates the offload rule. It
 * records an OffloadCtrlData in offloadCtrlMng, uploads through this.uploadInfo, and retries while
 * the server is busy. The per-clip counts then decide the return value and boNextProc. The second
 * variant also sends start, end and status commands to the device, and does so from its finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;
using Lorvolin.PRIVATRA.ICV.OFFLOAD;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	internal partial class BESRemoteUpdateVPU : BESRemoteUpdateBase
	{
		private partial class VPUUploadUpdateProcess : IUploadUpdateProcess
		{
			/// <summary>
			/// Returns true on success and on passes that end with nothing to upload. boNextProc is
			/// true when at least one clip uploaded and no HTTP error blocked a partial result.
			/// updateTime is cleared on every path that skips, cancels or finishes early.
			/// offloadCtrlMng is filled with the clip lists, the rule info and one OffloadCtrlData
			/// per processed clip, for the caller to use afterwards.
			/// </summary>
			private bool _uploadFiles_ForOffload_V25(FEObject feobj, out bool updateTime, out bool boNextProc, ref OffloadCtrlManager offloadCtrlMng)
			{
				// updateTime starts true and stays true only if no path below clears it.
				// boNextProc is set only by the final evaluation.
				updateTime = true;
				boNextProc = false;
				bool autoMode = true;
				ResultCode resultCode = ResultCode.FileUploadError;
				bool httpErr = false;
				bool hddFull = false;
				UploadList[] uploadList = null;
				StreamFiles[] feFiles = null;
				try
				{
					bool boReady;
					// When the mode switch fails, boReady becomes the result. A ready device
					// counts as success, but its time is not updated; a device that is not ready
					// returns false. The finally block still runs on these early returns.
					if (!this.evstat.ChangeUploadMode_ForOffload(out autoMode, out boReady))
					{
						if (boReady)
						{
							updateTime = false;
						}
						return boReady;
					}
					// autoMode comes back from the mode switch. In automatic mode with auto upload
					// disabled, this counts as success with nothing to do.
					if (autoMode && !this.evstat.IsEnableAutoUpload())
					{
						updateTime = false;
						return true;
					}
					// getUploadFileList_ForOffload may clear updateTime through ref. Its false
					// result is returned unchanged.
					if (!getUploadFileList_ForOffload(feobj, out uploadList, out feFiles, out httpErr, ref updateTime))
					{
						return false;
					}
					if (uploadList == null || uploadList.Length == 0)
					{
						// resultCode still holds its initial FileUploadError here, so that code is
						// what the log reports.
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NoVideoFile", new object[]
						{
							((int)resultCode).ToString(),
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}), true);
						updateTime = false;
						return true;
					}
					// The lists are stored before the rule lookup, so the caller sees them even
					// when the rule info is missing and the method returns early.
					offloadCtrlMng.uplist = uploadList;
					offloadCtrlMng.list = feFiles;
					OffloadRuleCheckInfo offloadRuleCheckInfo = getOffloadRuleCheckInfo(feobj.HardwareInformation.serialNo);
					// With no rule info for this serial number, nothing is uploaded. The pass
					// still counts as success, without updating the time.
					if (offloadRuleCheckInfo == null)
					{
						updateTime = false;
						return true;
					}
					offloadCtrlMng.chkInfo = offloadRuleCheckInfo;
					// busyRetry is the retry state for the current clip. -1 means no retry is pending.
					// Two busy replies count it 2 and then 1, and the third sets it to -1 and
					// moves on. That allows at most three attempts per clip, with up to a minute's
					// wait before each retry.
					int busyRetry = -1;
					// uploadedCount counts clips that uploaded successfully. The final evaluation compares
					// it with the number of clips.
					int uploadedCount = 0;
					bool upContinue = false;
					for (int i = 0; i < uploadList.Length; i++)
					{
						string[] sendList = uploadList[i].SendList;
						long[] sizeList = uploadList[i].SizeList;
						// The dictionary key is taken from the unfiltered list before zero-size
						// removal and getUploadParam. It stays the original first path even if
						// those steps change sendList.
						string key = sendList[0];
						// This check runs on every iteration, including each busy retry, so a mode
						// change stops the pass between clips.
						if (!this.evstat.CheckUploadMode_ForOffload())
						{
							updateTime = false;
							break;
						}
						if (0 < busyRetry)
						{
							// uploadInfo here is the object from the previous, busy attempt.
							// busyRetry only becomes positive after uploadInfo has been assigned.
							LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.RetryUploadVideoFileList", new object[]
							{
								((int)this.uploadInfo.uploadErr).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), false);
						}
						// When sizes cannot be read, the clip is skipped silently and does not
						// count toward uploadedCount.
						if (GetSizeList(feobj, sendList, out sizeList))
						{
							List<string> fileList = new List<string>(sendList);
							List<long> fileSizes = new List<long>(sizeList);
							// Removing at j and then stepping j back re-checks the element that
							// moved into slot j. For sizes [10,0,0,5], j=1 is removed twice and
							// the result is [10,5].
							for (int j = 0; j < fileList.Count; j++)
							{
								if (0L >= fileSizes[j])
								{
									// The log step has its own empty catch, so a logging failure
									// cannot stop the removal below.
									try
									{
										string fileName = Path.GetFileName(fileList[j]);
										string name = feobj.HardwareInformation.name;
										string macaddress = feobj.HardwareInformation.macaddress;
										string serialNo = feobj.HardwareInformation.serialNo;
										BesOutputLog.OutputUploadEventLog(string.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})", new object[]
										{
											name,
											macaddress,
											serialNo,
											fileName
										}), true);
									}
									catch
									{
									}
									// The file is also removed from feFiles[i], which keeps the
									// StreamFiles object in step with the filtered list.
									feFiles[i].RemoveFile(fileList[j]);
									fileList.RemoveAt(j);
									fileSizes.RemoveAt(j);
									j--;
								}
							}
							// The arrays are rebuilt only when something was removed. Otherwise
							// the sizes from GetSizeList are used as returned.
							if (sendList.Length != fileList.Count)
							{
								sendList = fileList.ToArray();
								sizeList = fileSizes.ToArray();
							}
							// Nothing follows this branch in the loop body, so missing contents
							// are skipped. busyRetry is left as it was.
							if (!feFiles[i].IsAvailableContents)
							{
								BesOutputLog.OutputUploadEventLog(string.Format("Skip missing files contents. ({0})", feFiles[i].BaseFile), true);
							}
							else
							{
								// MK25 devices accept only contents marked as MK25 files. Every
								// other version must pass the path check on the stream file.
								if (VpuType.VPU_MK25 == feobj.VPUControl.GetVpuVersion())
								{
									if (!feFiles[i].IsMk25Files)
									{
										BesOutputLog.OutputUploadEventLog(string.Format("Skip unconformity contents. ({0})", feFiles[i].BaseFile), true);
										continue;
									}
								}
								else if (!BesFileChecker.CheckAVFilePath(feFiles[i].StreamFile, true))
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip illegal filename contents. ({0})", feFiles[i].BaseFile), true);
									continue;
								}
								if (feFiles[i].Restoration)
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip repairing contents. ({0})", feFiles[i].BaseFile), true);
								}
								else
								{
									string identification = null;
									bool onlyUpload = false;
									bool isDivided = false;
									DateTime utcRecStart = DateTime.MinValue;
									// getUploadParam may replace sendList and sizeList through ref.
									// Later steps use the replaced arrays.
									resultCode = getUploadParam(feobj, feFiles[i], ref sendList, ref sizeList, out identification, out onlyUpload, out isDivided, out utcRecStart);
									if (ResultCode.FoundDuplicatedIdEvents == resultCode)
									{
										// The duplicate is reported by the folder event ID of the
										// first file, or by identification when the list is empty.
										// The clip is not counted, and any pending retry is
										// dropped.
										LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FoundDuplicatedIdentifier", new object[]
										{
											(sendList != null && sendList.Length != 0) ? EventUtility.GetFolderEventID(sendList[0]) : identification,
											this.ipaddress,
											this.macaddress
										}), true);
										busyRetry = -1;
									}
									else
									{
										// FileUploadSkip_VCF41P goes on like Success. Any other
										// code throws, which aborts the whole pass and leaves that
										// code in resultCode for the catch block.
										if (ResultCode.Success != resultCode && ResultCode.FileUploadSkip_VCF41P != resultCode)
										{
											throw new Exception(resultCode.ToString());
										}
										OffloadCtrlData offloadCtrlData = new OffloadCtrlData();
										offloadCtrlData.UtcRecET = utcRecStart;
										offloadCtrlData.OffloadUploadOK = true;
										// When restoration failed, the rule check is skipped and
										// the clip keeps OffloadUploadOK = true from above.
										if (!feFiles[i].RestorationFailure)
										{
											bool offloadUploadOK = this.checkOffloadRule(feobj, offloadRuleCheckInfo, feFiles[i], sendList, sizeList, identification, isDivided, true, ref offloadCtrlData);
											offloadCtrlData.OffloadUploadOK = offloadUploadOK;
											offloadCtrlMng.offloadCtrlDict[key] = offloadCtrlData;
										}
										else
										{
											offloadCtrlMng.offloadCtrlDict[key] = offloadCtrlData;
										}
										// A clip rejected by the rule still gets its dictionary
										// entry, but it is not uploaded or counted, and busyRetry
										// stays unchanged.
										if (offloadCtrlData.OffloadUploadOK)
										{
											// The upload outcome is read from uploadInfo after it
											// is constructed and given UL_SUCCESS through
											// SetResult. The checks below use its downloadErr and
											// upload state.
											this.uploadInfo = new VPUUploadUpdateProcess.UploadDataInfo(feobj.HardwareInformation, sendList, identification, sizeList, onlyUpload, isDivided);
											this.uploadInfo.SetResult(ULErrorID.UL_SUCCESS);
											// An HTTP error does not stop the pass. It only marks
											// httpErr, which turns a partial result into failure
											// below.
											if (FEObject.IsHttpError(this.uploadInfo.downloadErr))
											{
												httpErr = true;
											}
											else
											{
												// A full disk or any other download error ends the
												// pass. Only a full disk sets hddFull.
												if (FEObject.IsHDDFullError(this.uploadInfo.downloadErr))
												{
													hddFull = true;
													break;
												}
												if (FEObject.IsError(this.uploadInfo.downloadErr))
												{
													break;
												}
											}
											if (this.uploadInfo.IsSuccessUpload())
											{
												uploadedCount++;
											}
											else if (this.uploadInfo.IsServerBusy())
											{
												if (0 > busyRetry)
												{
													busyRetry = 2;
												}
												else if (0 < busyRetry)
												{
													busyRetry--;
												}
												if (0 < busyRetry)
												{
													// Polls CheckUploadMode every 100 ms for up to one
													// minute and stops early when the mode is lost.
													// Either way the clip is retried, and the loop-top
													// mode check can then end the pass.
													DateTime waitStart = DateTime.Now;
													TimeSpan retryInterval = new TimeSpan(0, 0, 1, 0);
													while (DateTime.Now - waitStart < retryInterval)
													{
														if (!this.evstat.CheckUploadMode())
														{
															break;
														}
														System.Threading.Thread.Sleep(100);
													}
													// Stepping i back makes the for loop's increment
													// land on the same clip again.
													i--;
													continue;
												}
											}
											// This is reached after a success, a non-busy failure,
											// or the last busy attempt. It clears the retry state
											// so the next clip starts fresh.
											busyRetry = -1;
										}
									}
								}
							}
						}
					}
					// The evaluation starts from Success. The cancel, streaming and finish
					// branches keep it and only clear updateTime.
					resultCode = ResultCode.Success;
					// The checks run in order, so a cancel or RID-open state wins over hddFull and
					// the counts.
					if (this.evstat.IsUploadCancel() || this.evstat.IsRidOpen())
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}), true);
						updateTime = false;
					}
					else if (this.stopForStrm)
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}) + " / For streaming", true);
						updateTime = false;
					}
					else if (this.evstat.IsFinish())
					{
						updateTime = false;
					}
					else if (hddFull)
					{
						resultCode = ResultCode.FileUploadError;
					}
					else if (!upContinue && 0 != feFiles.Length)
					{
						// The count is compared with feFiles.Length, not uploadList.Length. For
						// example, with 5 clips and 3 uploaded, the result is success with
						// boNextProc true when there was no HTTP error, and failure when there was
						// one. With 0 uploaded the result is failure.
						if (feFiles.Length <= uploadedCount)
						{
							boNextProc = true;
						}
						else if (httpErr)
						{
							resultCode = ResultCode.FileUploadError;
						}
						else if (uploadedCount > 0)
						{
							boNextProc = true;
						}
						else
						{
							resultCode = ResultCode.FileUploadError;
						}
					}
				}
				catch (Exception ex)
				{
					LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}),
						ex.Message
					}), false);
					// resultCode is still Success only if the exception came after a successful
					// getUploadParam, for example from checkOffloadRule. Otherwise the failing
					// code is kept.
					if (ResultCode.Success == resultCode)
					{
						resultCode = ResultCode.FileUploadError;
					}
				}
				finally
				{
					// Clearing uploadInfo on every exit keeps one pass's upload state out of the
					// next call.
					this.uploadInfo = null;
				}
				return ResultCode.Success == resultCode;
			}

			/// <summary>
			/// Same per-clip flow as the variant above, but the device is driven directly. Auto
			/// mode starts with StartAutoUpload and ends with EndAutoUpload; manual mode switches
			/// to UPLOAD_MODE and ends with CompleteManualUpload carrying statusText, or with a
			/// switch back to LIVE_MODE. The offload rule is always checked here, and officer
			/// information may be refreshed for each clip.
			/// </summary>
			private bool _uploadFiles_ForOffload_V20(FEObject feobj, out bool updateTime, out bool boNextProc, ref OffloadCtrlManager offloadCtrlMng)
			{
				updateTime = true;
				boNextProc = false;
				bool autoMode = true;
				ResultCode resultCode = ResultCode.FileUploadError;
				bool httpErr = false;
				bool hddFull = false;
				bool upPartialErr = false;
				// statusText is the code sent with CompleteManualUpload in manual mode. Null means
				// no report is sent, and the device is switched back to LIVE_MODE instead.
				string statusText = null;
				UploadList[] uploadList = null;
				StreamFiles[] feFiles = null;
				try
				{
					bool boReady;
					if (!this.evstat.ChangeUploadMode_ForOffload(out autoMode, out boReady))
					{
						if (boReady)
						{
							updateTime = false;
						}
						return boReady;
					}
					if (autoMode)
					{
						if (!this.evstat.IsEnableAutoUpload())
						{
							updateTime = false;
							return true;
						}
						// ExtendCommand's integer result is read as a ResultCode. NoTargetFile and
						// NoVideoFile count as success with nothing to upload. Any other failure
						// throws, and the catch block sets statusText to "499".
						resultCode = (ResultCode)feobj.VPUControl.ExtendCommand((int)ExtendCommandType.StartAutoUpload, null);
						if (ResultCode.Success != resultCode)
						{
							if (ResultCode.NoTargetFile == resultCode)
							{
								LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NotNeedUpload", new object[]
								{
									((int)resultCode).ToString(),
									this.ipaddress,
									this.macaddress,
									this.evstat.GetStatus()
								}), true);
								updateTime = false;
								return true;
							}
							if (ResultCode.NoVideoFile == resultCode)
							{
								LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NoVideoFile", new object[]
								{
									((int)resultCode).ToString(),
									this.ipaddress,
									this.macaddress,
									this.evstat.GetStatus()
								}), true);
								updateTime = false;
								return true;
							}
							throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
							{
								"UPLOAD_AUTOMODE",
								((int)resultCode).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}));
						}
					}
					else
					{
						resultCode = feobj.VPUControl.ChangeMode(InternalMode.UPLOAD_MODE);
						if (ResultCode.Success != resultCode)
						{
							// NoSupport ends the pass as success and logs it as a cancelled
							// download.
							if (ResultCode.NoSupport == resultCode)
							{
								LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
								{
									this.ipaddress,
									this.macaddress,
									this.evstat.GetStatus()
								}), true);
								updateTime = false;
								return true;
							}
							throw new Exception(BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
							{
								InternalMode.UPLOAD_MODE.ToString(),
								((int)resultCode).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}));
						}
					}
					// Its result is ignored. The matching EndUploadReqAccOff is sent in the
					// finally block on every exit, including the early returns above.
					feobj.VPUControl.ExtendCommand((int)ExtendCommandType.StartUploadReqAccOff, null);
					if (!getUploadFileList_ForOffload(feobj, out uploadList, out feFiles, out httpErr, ref updateTime))
					{
						return false;
					}
					if (uploadList == null || uploadList.Length == 0)
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.NoVideoFile", new object[]
						{
							((int)resultCode).ToString(),
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}), true);
						updateTime = false;
						return true;
					}
					offloadCtrlMng.uplist = uploadList;
					offloadCtrlMng.list = feFiles;
					OffloadRuleCheckInfo offloadRuleCheckInfo = getOffloadRuleCheckInfo(feobj.HardwareInformation.serialNo);
					if (offloadRuleCheckInfo == null)
					{
						updateTime = false;
						return true;
					}
					offloadCtrlMng.chkInfo = offloadRuleCheckInfo;
					int busyRetry = -1;
					int uploadedCount = 0;
					bool upContinue = false;
					for (int i = 0; i < uploadList.Length; i++)
					{
						string[] sendList = uploadList[i].SendList;
						long[] sizeList = uploadList[i].SizeList;
						if (!this.evstat.CheckUploadMode_ForOffload())
						{
							updateTime = false;
							break;
						}
						if (0 < busyRetry)
						{
							LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.RetryUploadVideoFileList", new object[]
							{
								((int)this.uploadInfo.uploadErr).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), false);
						}
						if (GetSizeList(feobj, sendList, out sizeList))
						{
							List<string> fileList = new List<string>(sendList);
							List<long> fileSizes = new List<long>(sizeList);
							for (int j = 0; j < fileList.Count; j++)
							{
								if (0L >= fileSizes[j])
								{
									try
									{
										string fileName = Path.GetFileName(fileList[j]);
										string name = feobj.HardwareInformation.name;
										string macaddress = feobj.HardwareInformation.macaddress;
										string serialNo = feobj.HardwareInformation.serialNo;
										BesOutputLog.OutputUploadEventLog(string.Format("Remove size 0 file from the contents list.(Name:{0} MacAddress:{1} SerialNo:{2} FileName:{3})", new object[]
										{
											name,
											macaddress,
											serialNo,
											fileName
										}), true);
									}
									catch
									{
									}
									feFiles[i].RemoveFile(fileList[j]);
									fileList.RemoveAt(j);
									fileSizes.RemoveAt(j);
									j--;
								}
							}
							if (sendList.Length != fileList.Count)
							{
								sendList = fileList.ToArray();
								sizeList = fileSizes.ToArray();
							}
							if (!feFiles[i].IsAvailableContents)
							{
								BesOutputLog.OutputUploadEventLog(string.Format("Skip missing files contents. ({0})", feFiles[i].BaseFile), true);
							}
							else
							{
								if (VpuType.VPU_MK25 == feobj.VPUControl.GetVpuVersion())
								{
									if (!feFiles[i].IsMk25Files)
									{
										BesOutputLog.OutputUploadEventLog(string.Format("Skip unconformity contents. ({0})", feFiles[i].BaseFile), true);
										continue;
									}
								}
								else if (!BesFileChecker.CheckAVFilePath(feFiles[i].StreamFile, true))
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip illegal filename contents. ({0})", feFiles[i].BaseFile), true);
									continue;
								}
								if (feFiles[i].Restoration)
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip repairing contents. ({0})", feFiles[i].BaseFile), true);
								}
								else
								{
									string identification = null;
									bool onlyUpload = false;
									bool isDivided = false;
									DateTime utcRecStart = DateTime.MinValue;
									// getUploadParam may replace sendList and sizeList through
									// ref. The dictionary key at the rule step uses the replaced
									// first path.
									resultCode = getUploadParam(feobj, feFiles[i], ref sendList, ref sizeList, out identification, out onlyUpload, out isDivided, out utcRecStart);
									if (ResultCode.FoundDuplicatedIdEvents == resultCode)
									{
										LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FoundDuplicatedIdentifier", new object[]
										{
											(sendList != null && sendList.Length != 0) ? EventUtility.GetFolderEventID(sendList[0]) : identification,
											this.ipaddress,
											this.macaddress
										}), true);
										busyRetry = -1;
									}
									else
									{
										if (ResultCode.Success != resultCode && ResultCode.FileUploadSkip_VCF41P != resultCode)
										{
											throw new Exception(resultCode.ToString());
										}
										// A failed officer-info refresh is only logged, and the
										// clip still goes on to the rule check.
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
										OffloadCtrlData offloadCtrlData = new OffloadCtrlData();
										offloadCtrlData.UtcRecET = utcRecStart;
										bool offloadUploadOK = this.checkOffloadRule(feobj, offloadRuleCheckInfo, feFiles[i], sendList, sizeList, identification, isDivided, false, ref offloadCtrlData);
										offloadCtrlData.OffloadUploadOK = offloadUploadOK;
										// Unlike the other variant, the key is read after
										// filtering and getUploadParam. An empty sendList here
										// would throw and end the pass.
										offloadCtrlMng.offloadCtrlDict[sendList[0]] = offloadCtrlData;
										if (offloadCtrlData.OffloadUploadOK)
										{
											this.uploadInfo = new VPUUploadUpdateProcess.UploadDataInfo(feobj.HardwareInformation, sendList, identification, sizeList, onlyUpload, isDivided);
											this.uploadInfo.SetResult(ULErrorID.UL_SUCCESS);
											// An HTTP error only marks httpErr, while a full disk
											// or any other download error ends the loop, as in the
											// variant above.
											if (FEObject.IsHttpError(this.uploadInfo.downloadErr))
											{
												httpErr = true;
											}
											else
											{
												if (FEObject.IsHDDFullError(this.uploadInfo.downloadErr))
												{
													hddFull = true;
													break;
												}
												if (FEObject.IsError(this.uploadInfo.downloadErr))
												{
													break;
												}
											}
											if (this.uploadInfo.IsSuccessUpload())
											{
												uploadedCount++;
											}
											else if (this.uploadInfo.IsServerBusy())
											{
												// Uses the same three-attempt busy retry with a
												// one-minute wait as the variant above.
												if (0 > busyRetry)
												{
													busyRetry = 2;
												}
												else if (0 < busyRetry)
												{
													busyRetry--;
												}
												if (0 < busyRetry)
												{
													DateTime waitStart = DateTime.Now;
													TimeSpan retryInterval = new TimeSpan(0, 0, 1, 0);
													while (DateTime.Now - waitStart < retryInterval)
													{
														if (!this.evstat.CheckUploadMode())
														{
															break;
														}
														System.Threading.Thread.Sleep(100);
													}
													i--;
													continue;
												}
											}
											busyRetry = -1;
										}
									}
								}
							}
						}
					}
					// Each outcome below picks the statusText reported in the finally block. The
					// cancel, streaming and finish branches keep Success and clear updateTime.
					resultCode = ResultCode.Success;
					if (this.evstat.IsUploadCancel() || this.evstat.IsRidOpen())
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}), true);
						// A null statusText on cancel means no CompleteManualUpload is sent in
						// manual mode; the device is returned to LIVE_MODE if it is still in
						// UPLOAD_MODE.
						statusText = null;
						updateTime = false;
					}
					else if (this.stopForStrm)
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}) + " / For streaming", true);
						statusText = "448";
						updateTime = false;
					}
					else if (this.evstat.IsFinish())
					{
						statusText = "432";
						updateTime = false;
					}
					else if (hddFull)
					{
						statusText = "201";
						resultCode = ResultCode.FileUploadError;
					}
					else if (upContinue)
					{
						statusText = "405";
					}
					else if (0 == feFiles.Length)
					{
						// With no contents at all, the pass succeeds, boNextProc stays false and
						// "203" is reported.
						statusText = "203";
					}
					else if (feFiles.Length <= uploadedCount)
					{
						boNextProc = true;
						if (upPartialErr)
						{
							statusText = "202";
						}
						else
						{
							statusText = "200";
						}
					}
					else if (httpErr)
					{
						statusText = null;
						resultCode = ResultCode.FileUploadError;
					}
					else
					{
						// For example, with 4 clips and 1 uploaded, "499" is sent and the pass
						// still succeeds with boNextProc true. With 0 uploaded it fails.
						statusText = "499";
						if (uploadedCount > 0)
						{
							boNextProc = true;
						}
						else
						{
							resultCode = ResultCode.FileUploadError;
						}
					}
				}
				catch (Exception ex)
				{
					LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringList(new string[]
					{
						BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.Exception", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}),
						ex.Message
					}), false);
					// The status comes from the resultCode held when the exception was thrown,
					// such as a getUploadParam code that was neither Success nor a skip.
					if (ResultCode.FoundDuplicatedIdEvents == resultCode)
					{
						statusText = "401";
					}
					else if (ResultCode.FileUploadForRecording == resultCode)
					{
						statusText = "407";
					}
					else
					{
						statusText = "499";
					}
					if (ResultCode.Success == resultCode)
					{
						resultCode = ResultCode.FileUploadError;
					}
				}
				finally
				{
					this.uploadInfo = null;
					// Failures while sending the end or status commands, or while switching back
					// to LIVE_MODE, are swallowed, so the commands after this block still run.
					try
					{
						if (autoMode)
						{
							// Auto mode always ends with EndAutoUpload and passes the current
							// cancel state. statusText is not sent in this mode.
							feobj.VPUControl.ExtendCommand((int)ExtendCommandType.EndAutoUpload, this.evstat.IsUploadCancel());
						}
						else if (statusText != null)
						{
							feobj.VPUControl.ExtendCommand((int)ExtendCommandType.CompleteManualUpload, statusText);
							LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.SendUploadResult", new object[]
							{
								statusText,
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), true);
						}
						else if (InternalMode.UPLOAD_MODE == feobj.VPUControl.GetMode())
						{
							ResultCode liveModeResult;
							if (ResultCode.Success != (liveModeResult = feobj.VPUControl.ChangeMode(InternalMode.LIVE_MODE)))
							{
								LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
								{
									InternalMode.LIVE_MODE.ToString(),
									((int)liveModeResult).ToString(),
									this.ipaddress,
									this.macaddress,
									this.evstat.GetStatus()
								}), false);
							}
						}
					}
					catch
					{
					}
					// This runs in both modes and after the swallowed block. It reports "430" and
					// then clears the flag so it is sent only once.
					if (this.evstat.IsErrRequestUploadByCP())
					{
						feobj.VPUControl.ExtendCommand((int)ExtendCommandType.CompleteManualUpload, "430");
						this.evstat.ClrErrRequestUploadByCP();
					}
					feobj.VPUControl.ExtendCommand((int)ExtendCommandType.EndUploadReqAccOff, null);
				}
				// Early returns inside the try bypass this line and give their own value. The
				// finally block still runs first.
				return ResultCode.Success == resultCode;
			}
		}
	}
}
