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
			/// Offloads one unit's clips for newer units. Returns true only when resultCode ends as
			/// VPURES_SUCCESS. boNextProc is set when at least one clip uploaded, and updateTime is
			/// cleared on every path that ends without a normal pass over the clips.
			/// </summary>
			private bool _uploadFiles_ForOffload_V25(FEObject feobj, out bool updateTime, out bool boNextProc, ref OffloadCtrlManager offloadCtrlMng)
			{
				updateTime = true;
				boNextProc = false;
				bool flag = true;
				// Starts as a failure code so that any early exception or early exit before the
				// final evaluation counts as failure.
				ResultCode resultCode = ResultCode.FileUploadError;
				bool flag2 = false;
				bool flag3 = false;
				UploadList[] array = null;
				StreamFiles[] array2 = null;
				try
				{
					bool boReady;
					// When the mode cannot be switched, boReady alone decides the return value,
					// and no clips are touched.
					if (!this.evstat.ChangeUploadMode_ForOffload(out flag, out boReady))
					{
						if (boReady)
						{
							updateTime = false;
						}
						return boReady;
					}
					// flag comes back from the mode switch. In automatic mode with auto upload
					// disabled, this counts as success with nothing to do.
					if (flag && !this.evstat.IsEnableAutoUpload())
					{
						updateTime = false;
						return true;
					}
					// getUploadFileList_ForOffload may clear updateTime itself, because it is
					// passed by ref.
					if (!getUploadFileList_ForOffload(feobj, out array, out array2, out flag2, ref updateTime))
					{
						return false;
					}
					if (array == null || array.Length == 0)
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
					offloadCtrlMng.uplist = array;
					offloadCtrlMng.list = array2;
					// With no rule info for this serial number, nothing is uploaded, yet the call
					// still reports success.
					OffloadRuleCheckInfo offloadRuleCheckInfo = getOffloadRuleCheckInfo(feobj.HardwareInformation.serialNo);
					if (offloadRuleCheckInfo == null)
					{
						updateTime = false;
						return true;
					}
					offloadCtrlMng.chkInfo = offloadRuleCheckInfo;
					// num is the retry state for the current clip. -1 means no retry is pending.
					// Two busy replies count it 2 and then 1, and the third sets it to -1 and
					// moves on. That allows at most three attempts per clip, with up to a minute's
					// wait before each retry.
					int num = -1;
					// num2 counts clips that uploaded successfully. The final evaluation compares
					// it with the number of clips.
					int num2 = 0;
					bool flag4 = false;
					for (int i = 0; i < array.Length; i++)
					{
						string[] array3 = array[i].SendList;
						long[] sizeList = array[i].SizeList;
						// The dictionary key is taken from the unfiltered send list, before
						// zero-size files are removed.
						string key = array3[0];
						// This is checked before every clip, including retries, so a mode change
						// stops the pass between clips.
						if (!this.evstat.CheckUploadMode_ForOffload())
						{
							updateTime = false;
							break;
						}
						if (0 < num)
						{
							LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.RetryUploadVideoFileList", new object[]
							{
								((int)this.uploadInfo.uploadErr).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), false);
						}
						// When sizes cannot be read, the clip is skipped silently and does not
						// count toward num2.
						if (GetSizeList(feobj, array3, out sizeList))
						{
							List<string> list = new List<string>(array3);
							List<long> list2 = new List<long>(sizeList);
							for (int j = 0; j < list.Count; j++)
							{
								// Zero or negative sizes are dropped from both parallel lists and
								// from the StreamFiles entry, so IsAvailableContents below
								// reflects the removal.
								if (0L >= list2[j])
								{
									try
									{
										string fileName = Path.GetFileName(list[j]);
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
									array2[i].RemoveFile(list[j]);
									list.RemoveAt(j);
									list2.RemoveAt(j);
									// RemoveAt shifts later items down, so the index steps back to
									// examine the item that moved into slot j.
									j--;
								}
							}
							// New arrays are built only when something was removed, so the
							// original SendList stays in place otherwise.
							if (array3.Length != list.Count)
							{
								array3 = list.ToArray();
								sizeList = list2.ToArray();
							}
							if (!array2[i].IsAvailableContents)
							{
								BesOutputLog.OutputUploadEventLog(string.Format("Skip missing files contents. ({0})", array2[i].BaseFile), true);
							}
							else
							{
								// MK25 units are checked for their own file set. Other units are
								// checked for a valid AV path instead. Either failure skips the
								// clip.
								if (VpuType.VPU_MK25 == feobj.VPUControl.GetVpuVersion())
								{
									if (!array2[i].IsMk25Files)
									{
										BesOutputLog.OutputUploadEventLog(string.Format("Skip unconformity contents. ({0})", array2[i].BaseFile), true);
										continue;
									}
								}
								else if (!BesFileChecker.CheckAVFilePath(array2[i].StreamFile, true))
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip illegal filename contents. ({0})", array2[i].BaseFile), true);
									continue;
								}
								if (array2[i].Restoration)
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip repairing contents. ({0})", array2[i].BaseFile), true);
								}
								else
								{
									string identification = null;
									bool flag5 = false;
									bool flag6 = false;
									DateTime utcRecStart = DateTime.MinValue;
									// getUploadParam may replace array3 and sizeList through ref.
									// Later steps use the replaced arrays.
									resultCode = getUploadParam(feobj, array2[i], ref array3, ref sizeList, out identification, out flag5, out flag6, out utcRecStart);
									if (ResultCode.FoundDuplicatedIdEvents == resultCode)
									{
										// The event ID comes from the first file when one is
										// available. Otherwise the identification is used.
										LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FoundDuplicatedIdentifier", new object[]
										{
											(array3 != null && array3.Length != 0) ? EventUtility.GetFolderEventID(array3[0]) : identification,
											this.ipaddress,
											this.macaddress
										}), true);
										// A duplicate ID is logged and skipped, and any pending
										// retry is reset.
										num = -1;
									}
									else
									{
										if (ResultCode.Success != resultCode && ResultCode.FileUploadSkip_VCF41P != resultCode)
										{
											// Any other code aborts the whole pass through the
											// catch. There, the code already held in resultCode
											// stays a failure.
											throw new Exception(resultCode.ToString());
										}
										OffloadCtrlData offloadCtrlData = new OffloadCtrlData();
										offloadCtrlData.UtcRecET = utcRecStart;
										offloadCtrlData.OffloadUploadOK = true;
										// Contents that failed restoration bypass the rule check
										// and keep OffloadUploadOK set to true, so they are still
										// uploaded.
										if (!array2[i].RestorationFailure)
										{
											bool offloadUploadOK = this.checkOffloadRule(feobj, offloadRuleCheckInfo, array2[i], array3, sizeList, identification, flag6, true, ref offloadCtrlData);
											offloadCtrlData.OffloadUploadOK = offloadUploadOK;
											offloadCtrlMng.offloadCtrlDict[key] = offloadCtrlData;
										}
										else
										{
											offloadCtrlMng.offloadCtrlDict[key] = offloadCtrlData;
										}
										if (offloadCtrlData.OffloadUploadOK)
										{
											this.uploadInfo = new VPUUploadUpdateProcess.UploadDataInfo(feobj.HardwareInformation, array3, identification, sizeList, flag5, flag6);
											this.uploadInfo.SetResult(ULErrorID.UL_SUCCESS);
											// An HTTP error does not stop the pass. It only marks
											// flag2, which turns a partial result into failure
											// below.
											if (FEObject.IsHttpError(this.uploadInfo.downloadErr))
											{
												flag2 = true;
											}
											else
											{
												// A full disk or any other download error ends the
												// pass. Only a full disk sets flag3.
												if (FEObject.IsHDDFullError(this.uploadInfo.downloadErr))
												{
													flag3 = true;
													break;
												}
												if (FEObject.IsError(this.uploadInfo.downloadErr))
												{
													break;
												}
											}
											if (this.uploadInfo.IsSuccessUpload())
											{
												num2++;
											}
											else if (this.uploadInfo.IsServerBusy())
											{
												if (0 > num)
												{
													num = 2;
												}
												else if (0 < num)
												{
													num--;
												}
												// The wait polls every 100 ms and ends early when
												// upload mode ends. i-- then reprocesses the same
												// clip from its original SendList.
												if (0 < num)
												{
													DateTime now = DateTime.Now;
													TimeSpan t = new TimeSpan(0, 0, 1, 0);
													while (DateTime.Now - now < t)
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
											// Reached after a success, a non-busy failure, or an
											// exhausted retry, so the next clip starts without a
											// pending retry.
											num = -1;
										}
									}
								}
							}
						}
					}
					// Success is assumed here, and only the branches below downgrade it. Cancel
					// takes priority over streaming stop, finish, and full disk.
					resultCode = ResultCode.Success;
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
					else if (flag3)
					{
						resultCode = ResultCode.FileUploadError;
					}
					else if (!flag4 && 0 != array2.Length)
					{
						// If every clip uploaded, or some clips did with no HTTP error, the next
						// step runs. If none did, the result is failure.
						if (array2.Length <= num2)
						{
							boNextProc = true;
						}
						else if (flag2)
						{
							resultCode = ResultCode.FileUploadError;
						}
						else if (num2 > 0)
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
					// An exception thrown after line 248 would otherwise leave success in place.
					if (ResultCode.Success == resultCode)
					{
						resultCode = ResultCode.FileUploadError;
					}
				}
				finally
				{
					// Always cleared so that no later pass reads stale upload data.
					this.uploadInfo = null;
				}
				return ResultCode.Success == resultCode;
			}

			/// <summary>
			/// Offload for older units. It follows the same clip loop as the V25 version, but it
			/// also switches the device mode itself and reports a status text back to the unit in
			/// finally.
			/// </summary>
			private bool _uploadFiles_ForOffload_V20(FEObject feobj, out bool updateTime, out bool boNextProc, ref OffloadCtrlManager offloadCtrlMng)
			{
				updateTime = true;
				boNextProc = false;
				bool flag = true;
				ResultCode resultCode = ResultCode.FileUploadError;
				bool flag2 = false;
				bool flag3 = false;
				bool flag4 = false;
				string text = null;
				UploadList[] array = null;
				StreamFiles[] array2 = null;
				try
				{
					bool boReady;
					if (!this.evstat.ChangeUploadMode_ForOffload(out flag, out boReady))
					{
						if (boReady)
						{
							updateTime = false;
						}
						return boReady;
					}
					if (flag)
					{
						if (!this.evstat.IsEnableAutoUpload())
						{
							updateTime = false;
							return true;
						}
						// The command's return value is read as a ResultCode. "Not needed" and
						// "not target" end with success, and any other failure throws.
						resultCode = (ResultCode)feobj.VPUControl.ExtendCommand(4096, null);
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
						// In manual mode the unit is put into upload mode first. An unavailable
						// command is treated as a cancel.
						resultCode = feobj.VPUControl.ChangeMode(InternalMode.UPLOAD_MODE);
						if (ResultCode.Success != resultCode)
						{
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
					// The result of this command is not checked.
					feobj.VPUControl.ExtendCommand(4099, null);
					if (!getUploadFileList_ForOffload(feobj, out array, out array2, out flag2, ref updateTime))
					{
						return false;
					}
					if (array == null || array.Length == 0)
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
					offloadCtrlMng.uplist = array;
					offloadCtrlMng.list = array2;
					OffloadRuleCheckInfo offloadRuleCheckInfo = getOffloadRuleCheckInfo(feobj.HardwareInformation.serialNo);
					if (offloadRuleCheckInfo == null)
					{
						updateTime = false;
						return true;
					}
					offloadCtrlMng.chkInfo = offloadRuleCheckInfo;
					// This uses the same retry state as the V25 loop: -1 for none, then 2 and 1
					// for the retries.
					int num = -1;
					int num2 = 0;
					bool flag5 = false;
					for (int i = 0; i < array.Length; i++)
					{
						string[] array3 = array[i].SendList;
						long[] sizeList = array[i].SizeList;
						if (!this.evstat.CheckUploadMode_ForOffload())
						{
							updateTime = false;
							break;
						}
						if (0 < num)
						{
							LogForUpdateRecorder.OutputEventLog(1, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.RetryUploadVideoFileList", new object[]
							{
								((int)this.uploadInfo.uploadErr).ToString(),
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), false);
						}
						if (GetSizeList(feobj, array3, out sizeList))
						{
							List<string> list = new List<string>(array3);
							List<long> list2 = new List<long>(sizeList);
							for (int j = 0; j < list.Count; j++)
							{
								if (0L >= list2[j])
								{
									try
									{
										string fileName = Path.GetFileName(list[j]);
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
									array2[i].RemoveFile(list[j]);
									list.RemoveAt(j);
									list2.RemoveAt(j);
									j--;
								}
							}
							if (array3.Length != list.Count)
							{
								array3 = list.ToArray();
								sizeList = list2.ToArray();
							}
							if (!array2[i].IsAvailableContents)
							{
								BesOutputLog.OutputUploadEventLog(string.Format("Skip missing files contents. ({0})", array2[i].BaseFile), true);
							}
							else
							{
								if (VpuType.VPU_MK25 == feobj.VPUControl.GetVpuVersion())
								{
									if (!array2[i].IsMk25Files)
									{
										BesOutputLog.OutputUploadEventLog(string.Format("Skip unconformity contents. ({0})", array2[i].BaseFile), true);
										continue;
									}
								}
								else if (!BesFileChecker.CheckAVFilePath(array2[i].StreamFile, true))
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip illegal filename contents. ({0})", array2[i].BaseFile), true);
									continue;
								}
								if (array2[i].Restoration)
								{
									BesOutputLog.OutputUploadEventLog(string.Format("Skip repairing contents. ({0})", array2[i].BaseFile), true);
								}
								else
								{
									string identification = null;
									bool flag6 = false;
									bool flag7 = false;
									DateTime utcRecStart = DateTime.MinValue;
									resultCode = getUploadParam(feobj, array2[i], ref array3, ref sizeList, out identification, out flag6, out flag7, out utcRecStart);
									if (ResultCode.FoundDuplicatedIdEvents == resultCode)
									{
										LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.FoundDuplicatedIdentifier", new object[]
										{
											(array3 != null && array3.Length != 0) ? EventUtility.GetFolderEventID(array3[0]) : identification,
											this.ipaddress,
											this.macaddress
										}), true);
										num = -1;
									}
									else
									{
										if (ResultCode.Success != resultCode && ResultCode.FileUploadSkip_VCF41P != resultCode)
										{
											throw new Exception(resultCode.ToString());
										}
										// A failure to update officer information is logged only.
										// The clip is still processed.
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
										// Unlike the V25 version, the rule check always runs here,
										// and false is passed for the final flag.
										bool offloadUploadOK = this.checkOffloadRule(feobj, offloadRuleCheckInfo, array2[i], array3, sizeList, identification, flag7, false, ref offloadCtrlData);
										offloadCtrlData.OffloadUploadOK = offloadUploadOK;
										// The key is the first file after filtering and after
										// getUploadParam, not the original SendList entry.
										offloadCtrlMng.offloadCtrlDict[array3[0]] = offloadCtrlData;
										if (offloadCtrlData.OffloadUploadOK)
										{
											this.uploadInfo = new VPUUploadUpdateProcess.UploadDataInfo(feobj.HardwareInformation, array3, identification, sizeList, flag6, flag7);
											this.uploadInfo.SetResult(ULErrorID.UL_SUCCESS);
											if (FEObject.IsHttpError(this.uploadInfo.downloadErr))
											{
												flag2 = true;
											}
											else
											{
												if (FEObject.IsHDDFullError(this.uploadInfo.downloadErr))
												{
													flag3 = true;
													break;
												}
												if (FEObject.IsError(this.uploadInfo.downloadErr))
												{
													break;
												}
											}
											if (this.uploadInfo.IsSuccessUpload())
											{
												num2++;
											}
											else if (this.uploadInfo.IsServerBusy())
											{
												if (0 > num)
												{
													num = 2;
												}
												else if (0 < num)
												{
													num--;
												}
												if (0 < num)
												{
													DateTime now = DateTime.Now;
													TimeSpan t = new TimeSpan(0, 0, 1, 0);
													while (DateTime.Now - now < t)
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
											num = -1;
										}
									}
								}
							}
						}
					}
					resultCode = ResultCode.Success;
					if (this.evstat.IsUploadCancel() || this.evstat.IsRidOpen())
					{
						LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CancelDownloadVideoFile", new object[]
						{
							this.ipaddress,
							this.macaddress,
							this.evstat.GetStatus()
						}), true);
						// Each final branch chooses the status text that finally sends to the
						// unit. A null text means no status is sent, and the mode is restored
						// instead.
						text = null;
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
						text = "448";
						updateTime = false;
					}
					else if (this.evstat.IsFinish())
					{
						text = "432";
						updateTime = false;
					}
					else if (flag3)
					{
						text = "201";
						resultCode = ResultCode.FileUploadError;
					}
					else if (flag5)
					{
						text = "405";
					}
					else if (0 == array2.Length)
					{
						text = "203";
					}
					else if (array2.Length <= num2)
					{
						boNextProc = true;
						if (flag4)
						{
							text = "202";
						}
						else
						{
							text = "200";
						}
					}
					else if (flag2)
					{
						text = null;
						resultCode = ResultCode.FileUploadError;
					}
					else
					{
						text = "499";
						if (num2 > 0)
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
					// The catch sets its own status text from the last device result. It overrides
					// any text chosen before the exception.
					if (ResultCode.FoundDuplicatedIdEvents == resultCode)
					{
						text = "401";
					}
					else if (ResultCode.FileUploadForRecording == resultCode)
					{
						text = "407";
					}
					else
					{
						text = "499";
					}
					if (ResultCode.Success == resultCode)
					{
						resultCode = ResultCode.FileUploadError;
					}
				}
				finally
				{
					this.uploadInfo = null;
					// Cleanup errors are swallowed so they cannot replace the method's result.
					// Automatic mode sends its command with the cancel state, while manual mode
					// sends the status text.
					try
					{
						if (flag)
						{
							feobj.VPUControl.ExtendCommand(4097, this.evstat.IsUploadCancel());
						}
						else if (text != null)
						{
							feobj.VPUControl.ExtendCommand(4098, text);
							LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.SendUploadResult", new object[]
							{
								text,
								this.ipaddress,
								this.macaddress,
								this.evstat.GetStatus()
							}), true);
						}
						else if (InternalMode.UPLOAD_MODE == feobj.VPUControl.GetMode())
						{
							ResultCode resultCode2;
							if (ResultCode.Success != (resultCode2 = feobj.VPUControl.ChangeMode(InternalMode.LIVE_MODE)))
							{
								LogForUpdateRecorder.OutputEventLog(0, BesOutputLog.StringFormat("<RES>BESRemoteUpdateBase.DirectConnectWithVPU.CannotChangeMode", new object[]
								{
									InternalMode.LIVE_MODE.ToString(),
									((int)resultCode2).ToString(),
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
					// These commands sit outside the guarded block and run on every exit,
					// including early returns.
					if (this.evstat.IsErrRequestUploadByCP())
					{
						feobj.VPUControl.ExtendCommand(4098, "430");
						this.evstat.ClrErrRequestUploadByCP();
					}
					feobj.VPUControl.ExtendCommand(4100, null);
				}
				return ResultCode.Success == resultCode;
			}
		}
	}
}
