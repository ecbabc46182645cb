/*
 * Wraps file, drive, bookmark-XML and metadata-XML operations so that callers do not need to know
 * how a drive is stored. Most wrappers read wparam.protocol and send Microsoft Azure HTTPS drives
 * to the MSAz* routines and, in some cases, DataArchiver drives to the DArc* routines. A null
 * wparam, or any other protocol, falls through to the plain local or network implementation. The
 * deletion and existence helpers walk the drive list of a ContentsDetailInfo record. They build a
 * WrapperParam for each drive, so every drive is handled by its own protocol. Results come back as
 * BesErrorID codes, except for the existence check, which returns a bool.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Xml.Schema;
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Auth;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.DataMovement;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
	internal partial class BesUtil
	{
		#region Create/Remove Physical Drive/File
		////////////////////////////////////////////////////////////////
		// ファイルリストの削除
		////////////////////////////////////////////////////////////////
		public static BesErrorID FWrapDeleteFileList(WrapperParam wparam, List<string> path, string account, string passwd, bool tryForce)
		{
			// A null list is rejected before anything is checked or deleted. An empty list skips
			// both loops and returns ErrorSuccess.
			if (path == null)
			{
				return BesErrorID.ErrorGenericParam;
			}

			BesErrorID err = BesErrorID.ErrorSuccess;

			// チェック
			foreach (string file in path)
			{
				// This first pass only checks the files. The first file that fails the check is
				// logged, and its error is returned before any file has been deleted, so the
				// deletion is all-or-nothing at the check stage.
				err = FWrapCheckDeleteFile(wparam, file, account, passwd, tryForce);
				if (!BesErrorUtl.IsSuccess(err))
				{
					BesOutputLog.OutputDiskEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotDeleteFile", file)), false);
					return err;
				}
			}

			// ファイル削除
			bool isSuccessDelOfflineDA = false;
			// This second pass deletes every file even after one of them fails. For example, with
			// three files where the second returns ErrorSuccessDelOfflineDA and the third fails,
			// the result is ErrorFileDelete. A failure takes priority, so the offline flag is
			// dropped.
			foreach (string file in path)
			{
				BesErrorID delErr = FWrapDeleteFile(wparam, file, account, passwd, tryForce);
				// ErrorSuccessDelOfflineDA counts as success for this file. It is remembered in
				// the flag so that the list as a whole can still report it at the end.
				if (delErr == BesErrorID.ErrorSuccessDelOfflineDA)
				{
					isSuccessDelOfflineDA = true;
					delErr = BesErrorID.ErrorSuccess;
				}
				if (!BesErrorUtl.IsSuccess(delErr))
				{
					// 一件でも失敗したら、それを返すようにしたい。
					err = BesErrorID.ErrorFileDelete;
				}
			}
			// After the check loop, err is still a success code unless a delete failed. So the
			// offline-DataArchiver code is returned only when every delete succeeded.
			if (BesErrorUtl.IsSuccess(err))
			{
				if (isSuccessDelOfflineDA) err = BesErrorID.ErrorSuccessDelOfflineDA;
			}
			return err;
		}

		#region ドライブサイズ取得

		////////////////////////////////////////////////////////////////
		// ドライブのサイズ取得
		////////////////////////////////////////////////////////////////
		public static BesErrorID FWrapGetDriveSize(WrapperParam wparam, string drive, string account, string password, out ulong availableSize, out ulong diskSize, out ulong freeSize)
		{
			// Only Azure and DataArchiver drives have their own size routines. A null wparam, or
			// any other protocol, uses the local GetDriveSize.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzGetDriveSize(wparam, drive, account, password, out availableSize, out diskSize, out freeSize);
					case Protocol.DataArchiver:
						return DArcGetDriveSize(wparam, drive, account, password, out availableSize, out diskSize, out freeSize);
				}
			}
			return GetDriveSize(drive, account, password, out availableSize, out diskSize, out freeSize);
		}

		#endregion

		#region 配置系処理
		////////////////////////////////////////////////////////////////
		// 配置・切断、切断
		////////////////////////////////////////////////////////////////

		#region 配置ライブラリ固有処理
		// BEC用。
		public static PhysicalAllocateDrive FWrapcreateSourceDrive(List<ContentsDetailInfo.ContentsDriveDetail> exists)
		{
			// The list is enumerated directly, so it must not be null. The first drive that
			// FWrapLoginDrive accepts is wrapped and returned. Later drives are not tried, and
			// null is returned when no login succeeds or the list is empty.
			foreach (ContentsDetailInfo.ContentsDriveDetail drive in exists)
			{
				if (BesErrorUtl.IsSuccess(FWrapLoginDrive(new WrapperParam(drive), drive.fullPath, drive.account, drive.password, true, false)))
				{
					PhysicalAllocateDrive result = new PhysicalAllocateDrive(drive);
					return result;
				}
			}

			return null;
		}

		// BEC用。
		public static BesErrorID FWrapcopyContentsFile(WrapperParam wparam, ServerSetting setting, string srcFile, string dstFile, PhysicalAllocateDrive dstDrive, ref List<ServerProcMemoSet> copyList, ref bool stopFlag, ref double status)
		{
			BesErrorID err = BesErrorID.ErrorGeneric;
			// The copy memo is added before the copy starts. It therefore stays in copyList even
			// when FWrapCopyFileNoCancel then fails.
			FWrapaddCopySettingMemo(wparam, setting, dstFile, dstDrive, ref copyList);

			// The ErrorGeneric start value is always replaced by the copy result. A failure is
			// logged with both paths and then returned unchanged.
			err = FWrapCopyFileNoCancel(wparam, srcFile, dstFile, true, false, ref status);
			if (!BesErrorUtl.IsSuccess(err))
			{
				BesOutputLog.OutputBECEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotCopyForAllocate", srcFile, dstFile), false);
			}

			return err;
		}

		/// <summary>
		/// Adds an entry to copyList only when setting is not null, and in that case copyList must
		/// be non-null. The destination drive's account, password, ID, protocol, delete type and
		/// server address are all copied into the memo. It returns ErrorSuccess whether or not a
		/// memo was added.
		/// </summary>
		private static BesErrorID FWrapaddCopySettingMemo(WrapperParam wparam, ServerSetting setting, string dstFile, PhysicalAllocateDrive dstDrive, ref List<ServerProcMemoSet> copyList)
		{
			// protocol dependency.
			if (setting != null)
			{
				ServerProcMemoSet memo = new ServerProcMemoSet();
				memo.item = ServerProcMemoItem.CopyFile;
				memo.param1 = dstFile;
				memo.param2 = dstDrive.account;
				memo.param3 = dstDrive.password;
				// Stores the local time of the memo as text, using DateTime.ToString under the
				// current culture.
				memo.param4 = DateTime.Now.ToString();
				memo.driveID = dstDrive.driveID;
				memo.protocol = dstDrive.protocol;
				memo.deletetype = dstDrive.deletetype;
				memo.serveraddress = dstDrive.serveraddress;
				// Uses the value returned by dstDrive.filetimeout.Clone(). When the drive has no
				// timeout set, a default FileAccessTimeout takes its place.
				memo.filetimeout = dstDrive.filetimeout != null ? dstDrive.filetimeout.Clone() : new FileAccessTimeout();

				copyList.Add(memo);
			}
			return BesErrorID.ErrorSuccess;
		}
		#endregion
		#endregion
		#endregion

		#region 共通処理
		////////////////////////////////////////////////////////////////
		// コンテンツの削除
		////////////////////////////////////////////////////////////////
		public static BesErrorID FWrapDeleteFileList(int entityID, bool tsUpdate, out DBErrorInfo err)
		{
			// Same as the full overload, with exceptInvalidDrive set to false, so drives marked
			// invalid are also processed.
			return FWrapDeleteFileList(entityID, tsUpdate, false, out err);
		}
		public static BesErrorID FWrapDeleteFileList(int entityID, bool tsUpdate, bool exceptInvalidDrive, out DBErrorInfo err)
		{
			err = new DBErrorInfo();
			// The contents manager is created here and disposed in the finally block on every
			// path, including the early returns and exceptions.
			IContentsManager cntsMgr = CreateBaseInstance.CreateContentsManager(true);
			ContentsDetailInfo detail;
			ContentsGetInfomation getInf = new ContentsGetInfomation();

			BesErrorID ret;
			bool isExist;

			bool isExistDriveInvalidCnts = false;
			bool isSuccessDelOfflineDA = false;

			try
			{
				getInf.entityID = entityID;
				getInf.sysID = 0;
				// Only file and drive details are requested. These are all that the deletion loop
				// below reads.
				getInf.load = ContentsInfoLoad.GetFile | ContentsInfoLoad.GetDriveInfo;
				ret = cntsMgr.GetContentsInformation(getInf, out detail, out err);

				if (!BesErrorUtl.IsSuccess(ret))
				{
					return ret;
				}

				if (detail == null)
				{
					return BesErrorID.ErrorContentsGetInfo;
				}

				// A record with no drive list or no file list has nothing to delete, so it counts
				// as success. The bookmark timestamp is not updated in this case.
				if (detail.drive == null || detail.file == null)
				{
					// There are no drives or files.
					return BesErrorID.ErrorSuccess;
				}

				// ブックマークのTSを更新する
				if (tsUpdate)
				{
					// The timestamp is updated before any file is touched. If this update fails,
					// the method returns and nothing is deleted.
					ret = UpdateBookmarkTS(cntsMgr, detail, out err);
					if (!BesErrorUtl.IsSuccess(ret))
					{
						return ret;
					}
				}

				foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
				{
					// Each drive starts as deletable. isExist becomes true only when a file delete
					// fails for a reason other than the file or path already being absent.
					isExist = false;

					// When exceptInvalidDrive is set, an invalid drive skips the switch. isExist
					// stays false, so its drive entry is still removed from the contents record
					// below.
					if (!exceptInvalidDrive || !drive.invalidDrive)
					{
						switch (drive.protocol)
						{
							case Protocol.MicrosoftAzureHttps:
								foreach (ContentsDetailInfo.ContentsFilesDetail file in detail.file)
								{
									// A drive with no path, or a file entry with no name, is
									// skipped without affecting isExist.
									if (string.IsNullOrEmpty(drive.fullPath) || string.IsNullOrEmpty(file.fileName))
										continue;
									string filePath = Path.Combine(drive.fullPath, file.fileName);
									ret = FWrapDeleteFile(new WrapperParam(drive), filePath, drive.account, drive.password, true);
									if (!BesErrorUtl.IsSuccess(ret) && ret != BesErrorID.ErrorNotFindFile && ret != BesErrorID.ErrorPathNoExists)
									{
										isExist = true;
									}
								}
								break;
							case Protocol.DataArchiver:
								foreach (ContentsDetailInfo.ContentsFilesDetail file in detail.file)
								{
									if (string.IsNullOrEmpty(drive.fullPath) || string.IsNullOrEmpty(file.fileName))
										continue;

									string filePath = Path.Combine(drive.fullPath, file.fileName);
									ret = FWrapDeleteFile(new WrapperParam(drive), filePath, drive.account, drive.password, true);
									// Only the DataArchiver branch turns ErrorSuccessDelOfflineDA
									// into success. It keeps the flag so that the whole call can
									// report the offline deletion.
									if (ret == BesErrorID.ErrorSuccessDelOfflineDA)
									{
										isSuccessDelOfflineDA = true;
										ret = BesErrorID.ErrorSuccess;
									}
									if (!BesErrorUtl.IsSuccess(ret) && ret != BesErrorID.ErrorNotFindFile && ret != BesErrorID.ErrorPathNoExists)
									{
										isExist = true;
									}							
								}
								try
								{
									// If the drive folder ends up with no files, it is removed and
									// isExist is reset to false. This happens even if a file
									// delete above failed. Any exception here, such as a missing
									// folder, is ignored and isExist is left as it was.
									if (Directory.GetFiles(drive.fullPath).Length == 0)
									{
										isExist = false;
										Directory.Delete(drive.fullPath);
									}
								}
								catch
								{
								}
								break;
							default:
								foreach (ContentsDetailInfo.ContentsFilesDetail file in detail.file)
								{
									if (string.IsNullOrEmpty(drive.fullPath) || string.IsNullOrEmpty(file.fileName))
										continue;
									string filePath = Path.Combine(drive.fullPath, file.fileName);
									// Non-Azure, non-DataArchiver drives are deleted directly
									// through DeleteFile, with no protocol wrapper.
									ret = DeleteFile(filePath, drive.account, drive.password, true);
									if (!BesErrorUtl.IsSuccess(ret) && ret != BesErrorID.ErrorNotFindFile && ret != BesErrorID.ErrorPathNoExists)
									{
										isExist = true;
									}
								}
								try
								{
									// Same empty-folder cleanup as the DataArchiver branch. The
									// Azure branch has no such step.
									if (Directory.GetFiles(drive.fullPath).Length == 0)
									{
										isExist = false;
										Directory.Delete(drive.fullPath);
									}
								}
								catch
								{
								}
								break;
						}
					}

					if (!isExist)
					{
						// A change request with delete=true for this drive's pathNo removes the
						// drive entry from the contents record. The return value of ChangeInfo is
						// not checked, but its error info overwrites the err output.
						ContentsChangeInfo changeInf = new ContentsChangeInfo();
						ContentsChangeInfo.ContentsDriveChangeInfo driveInf = new ContentsChangeInfo.ContentsDriveChangeInfo();
						changeInf.drive = new List<ContentsChangeInfo.ContentsDriveChangeInfo>();
						driveInf.reqInfo.pathNo = drive.pathNo;
						driveInf.reqInfo.delete = true;
						changeInf.drive.Add(driveInf);
						changeInf.reqInfo.entityID = entityID;
						cntsMgr.ChangeInfo(changeInf, out err);
					}
					else
					{
						// もし、1つでもドライブから削除できなければ一応ファイル削除失敗とする
						isExistDriveInvalidCnts = true;
					}
				}
			}
			catch
			{
				// Any exception during loading, timestamp update or deletion is reported as
				// ErrorGenericElse, and the flags gathered so far are discarded.
				return BesErrorID.ErrorGenericElse;
			}
			finally
			{
				if (cntsMgr != null)
				{
					cntsMgr.Dispose();
					cntsMgr = null;
				}
			}

			// The result is chosen in priority order: a drive that could not be cleared gives
			// ErrorFileDelete; otherwise an offline DataArchiver delete gives
			// ErrorSuccessDelOfflineDA; otherwise ErrorSuccess.
			if (isExistDriveInvalidCnts)
			{
				return BesErrorID.ErrorFileDelete;
			}

			if (isSuccessDelOfflineDA)
			{
				return BesErrorID.ErrorSuccessDelOfflineDA;
			}

			return BesErrorID.ErrorSuccess;
		}
		#endregion
		#region ファイル名自動生成処理
		////////////////////////////////////////////////////////////////
		// 一時ファイル名の作成
		////////////////////////////////////////////////////////////////
		// ポリモーフィズムを実現する方法が現在不明の為、WrapperParamを引数にとることとする。wrapは宣言しておくを削除した。
		// protocol dependency.
		public static BesErrorID FWrapCreateUniqFileName(WrapperParam wparam, string filePath, string account, string password, out string newName)
		{
			// Only Azure has its own unique-name routine. DataArchiver, both Amazon S3 protocols,
			// other protocols and a null wparam all break out to the local CreateUniqFileName.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzCreateUniqFileName(wparam, filePath, account, password, out newName);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return CreateUniqFileName(filePath, account, password, out newName);
		}

		// ポリモーフィズムを実現する方法が現在不明の為、WrapperParamを引数にとることとする。wrapは宣言しておくを削除した。
		// protocol dependency.
		public static BesErrorID FWrapCreateUniqFolderName(WrapperParam wparam, string folderPath, string account, string password, out string newName)
		{
			// Azure folder names come from MSAzCreateUniqFolderName. Every other case uses the
			// local CreateUniqFolderName.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzCreateUniqFolderName(wparam, folderPath, account, password, out newName);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return CreateUniqFolderName(folderPath, account, password, out newName);
		}
		// ポリモーフィズムを実現する方法が現在不明の為、WrapperParamを引数にとることとする
		// protocol dependency.
		public static BesErrorID FWrapCreateUniqFolderName(WrapperParam wparam, string folderPath, string account, string password, bool create, out string newName)
		{
			// Same dispatch as the overload without create, passing the create flag through to
			// whichever routine is chosen.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzCreateUniqFolderName(wparam, folderPath, account, password, create, out newName);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return CreateUniqFolderName(folderPath, account, password, create, out newName);
		}
		#endregion

		#region ブックマーク

		#region ParseXmlBookmark
		// XMLパーサのラッパ
		/// <summary>
		/// XMLブックマークの解析
		/// </summary>
		/// <param name="xmlPath">解析するXMLファイルのパス</param>
		/// <param name="account">アカウント</param>
		/// <param name="password">パスワード</param>
		/// <param name="isLocal">true:ローカルのパス、false:ネットワークパス</param>
		/// <param name="timeZone">現在時刻のタイムゾーン</param>
		/// <param name="timeDiff">タイムゾーンの時差</param>
		/// <param name="overwrite">ていせつブックマーク有効化</param>
		/// <param name="data">解析結果</param>
		/// <returns></returns>
		// protocol dependency.
		public static BesErrorID FWrapParseXmlBookmark(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool overwrite, out XMLBookmarkData data)
		{
			// Calls the private worker with no timestamp format, removeSameClassify false and
			// isBEC false.
			return FWrapParseXmlBookmark(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, null, overwrite, false, out data, false);
		}
		public static BesErrorID FWrapParseXmlBookmark(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool overwrite, bool removeSameClassify, out XMLBookmarkData data)
		{
			// Same as the short overload, but passes the caller's removeSameClassify through.
			return FWrapParseXmlBookmark(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, null, overwrite, removeSameClassify, out data, false);
		}
		public static BesErrorID FWrapParseXmlBookmarkFromBEC(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, bool overwrite, out XMLBookmarkData data)
		{
			// The BEC variant differs only in passing isBEC as true.
			return FWrapParseXmlBookmark(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, null, overwrite, false, out data, true);
		}
		private static BesErrorID FWrapParseXmlBookmark(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, string timeZone, string timeDiff, string tsFormat, bool overwrite, bool removeSameClassify, out XMLBookmarkData data, bool isBEC)
		{
			// Azure parses through MSAzParseXmlBookmark. All other cases use the local
			// ParseXmlBookmark.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzParseXmlBookmark(wparam, xmlPath, account, password, isLocal, timeZone, timeDiff, tsFormat, overwrite, removeSameClassify, out data, isBEC);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			// ParseXmlBookmark also returns two timestamps. These wrappers discard both of them.
			DateTime? mainSnapshotMainUseInfoTS;
			DateTime? mainMarkTS;
			return ParseXmlBookmark(xmlPath, account, password, isLocal, timeZone, timeDiff, tsFormat, overwrite, removeSameClassify, out data, isBEC, out mainSnapshotMainUseInfoTS, out mainMarkTS);
		}
		#endregion

		#region WriteXmlBookmark
		// XMLライタのラッパ
		/// <summary>
		/// XMLブックマークの書き込み
		/// </summary>
		/// <param name="xmlPath">出力先パス</param>
		/// <param name="bookData">設定値</param>
		/// <param name="isLocal">true:ローカルのパス、false:ネットワークパス</param>
		/// <returns>エラーコード</returns>
		// ポリモーフィズムを実現する方法が現在不明の為、WrapperParamを引数にとることとする。wrapは宣言しておくを削除した。
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal)
		{
			// Writes all six sections: createFile plus the five section flags are all true. It
			// does not delete empty files, and both kind and copyKind become ContentsKind.Nothing
			// through the overload chain.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, true, true, true, true, true, true, false);
		}
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, ContentsKind copyKind)
		{
			// Writes every section, with the caller choosing createFile and copyKind. kind is
			// Nothing and deleteEmptyFile is false.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, true, true, true, true, true, ContentsKind.Nothing, false, copyKind);
		}
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark)
		{
			// Keeps the caller's section flags, with kind set to Nothing and deleteEmptyFile set
			// to false.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, ContentsKind.Nothing, false);
		}
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, bool deleteEmptyFile)
		{
			// Like the overload above, but the caller chooses deleteEmptyFile.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, ContentsKind.Nothing, deleteEmptyFile);
		}
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, ContentsKind kind)
		{
			// Like the overload above, but the caller chooses kind, and deleteEmptyFile is false.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, false);
		}
		// protocol dependency.
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, ContentsKind kind, bool deleteEmptyFile)
		{
			// Passes all arguments to the full overload, with copyKind set to
			// ContentsKind.Nothing.
			return FWrapWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, ContentsKind.Nothing);
		}
		public static BesErrorID FWrapWriteXmlBookmark(WrapperParam wparam, string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, ContentsKind kind, bool deleteEmptyFile, ContentsKind copyKind)
		{
			// Only the full overload dispatches. Azure and DataArchiver have their own writers,
			// and a null wparam or any other protocol uses the local WriteXmlBookmark.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, copyKind);
					case Protocol.DataArchiver:
						return DArcWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, copyKind);
				}
			}
			return WriteXmlBookmark(xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, copyKind);
		}
		#endregion
		#endregion

		#region メタデータ

		#region ParseXmlMeta
		/// <summary>
		/// XMLパーサラッパ
		/// </summary>
		/// <param name="xmlPath">解析するXMLファイルのパス</param>
		/// <param name="kind">区分</param>
		/// <param name="account">アカウント</param>
		/// <param name="password">パスワード</param>
		/// <param name="isLocal">ローカル</param>
		/// <param name="data">解析結果</param>
		/// <returns>エラーコード</returns>
		// protocol dependency.
		public static BesErrorID FWrapParseXmlMeta(WrapperParam wparam, string[] xmlPath, ContentsKind kind, string account, string password, bool isLocal, out XMLMetaData data)
		{
			// This overload takes several XML paths and a contents kind. Only Azure has its own
			// parser, and every other case uses the local ParseXmlMeta.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzParseXmlMeta(wparam, xmlPath, kind, account, password, isLocal, out data);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return ParseXmlMeta(xmlPath, kind, account, password, isLocal, out data);
		}
		// protocol dependency.
		public static BesErrorID FWrapParseXmlMeta(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, out XMLMetaData data)
		{
			// Single-path overload with no contents kind. The Azure-only dispatch is the same as
			// above.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzParseXmlMeta(wparam, xmlPath, account, password, isLocal, out data);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return ParseXmlMeta(xmlPath, account, password, isLocal, out data);
		}
		public static BesErrorID FWrapParseXmlMetaFromBEC(WrapperParam wparam, string xmlPath, string account, string password, bool isLocal, out XMLMetaData data)
		{
			// The BEC variant uses MSAzParseXmlMetaFromBEC for Azure and ParseXmlMetaFromBEC for
			// every other case.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzParseXmlMetaFromBEC(wparam, xmlPath, account, password, isLocal, out data);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return ParseXmlMetaFromBEC(xmlPath, account, password, isLocal, out data);
		}
		#endregion

		#endregion

		#region その他

		#region ドライブサイズ取得
		protected static BesErrorID FWrapGetFreeSpaceDrive(WrapperParam wparam, string copyFolder, string drivePath, string account, string password, out long free)
		{
			// Reports the free space as a signed long. Only Azure has its own routine, and the
			// rest use GetFreeSpaceDrive.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzGetFreeSpaceDrive(wparam, copyFolder, drivePath, account, password, out free);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return GetFreeSpaceDrive(copyFolder, drivePath, account, password, out free);
		}
		#endregion
		#region 空き容量チェック
		// protocol dependency.
		public static BesErrorID FWrapCheckAvailableSpace(WrapperParam wparam, string srcFile, string dstPath, string account, string password)
		{
			// Only Azure checks destination space through MSAzCheckAvailableSpace. Every other
			// case uses the local CheckAvailableSpace with the same source and destination.
			if (wparam != null)
			{
				switch (wparam.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						return MSAzCheckAvailableSpace(wparam, srcFile, dstPath, account, password);
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}
			}
			return CheckAvailableSpace(srcFile, dstPath, account, password);
		}
		#endregion
		#region ファイルの存在確認
		// protocol dependency.
		public static bool FWrapCheckFileExistence(ContentsDetailInfo detail)
		{
			// A record with no drive list or no file list is reported as having no files.
			if (detail == null || detail.drive == null || detail.file == null)
			{
				return false;
			}

			foreach (ContentsDetailInfo.ContentsDriveDetail drive in detail.drive)
			{
				// Drives are tried in list order. The first Azure drive ends the search, returning
				// true or false from its own check without looking at later drives.
				switch (drive.protocol)
				{
					case Protocol.MicrosoftAzureHttps:
						try
						{
							// True when any file entry exists as a blob under the drive path. An
							// exception from MSAz_FileExists is swallowed, and the result is
							// false.
							if (detail.file.Exists(item =>
							{
								return MSAz_FileExists(new WrapperParam(drive), Path.Combine(drive.fullPath, item.fileName));
							}))
							{
								return true;
							}
						}
						catch
						{
						}
						return false;
					case Protocol.DataArchiver:
						break;
					case Protocol.AmazonS3Http:
						break;
					case Protocol.AmazonS3Https:
						break;
					default:
						break;
				}

				// A non-Azure drive is searched only if the login succeeds. A failed login moves
				// on to the next drive.
				if (BesErrorUtl.IsSuccess(FWrapLoginDrive(new WrapperParam(drive), drive.fullPath, drive.account, drive.password, true, false)))
				{
					try
					{
						// Any listed file found at drive path plus file name gives true. An
						// exception here is ignored, and the next drive is tried.
						if (detail.file.Exists(item =>
						{
							return File.Exists(Path.Combine(drive.fullPath, item.fileName));
						}))
						{
							return true;
						}
					}
					catch
					{
					}
				}
			}

			// Reached only when no drive has any of the files and no Azure drive was seen.
			return false;
		}
		#endregion
		#endregion
	}
}
