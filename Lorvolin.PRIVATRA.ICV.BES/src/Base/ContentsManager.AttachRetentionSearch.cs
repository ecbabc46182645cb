/*
 * Turns database query results for content searches into result objects: content whose evidence
 * attachments changed, content past its retention period, content that needs no placement, and a
 * check for a move-destination placement. Each search runs ExecuteSQL on the shared ProcInfo. When
 * IsDBUse is set, it reads info.data rows (or info.output for the move check) and stores the built
 * object in info.retData. The evidence search parses XML columns into evidence lists, and
 * getAttachDriveList builds each evidence's drives through convertXmlToAttachDrive, linking them
 * into chains by next-drive ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.Xml;
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// 基底のビジネスレイヤ
	/// </summary>
	internal partial class ContentsManager : BaseManager, IContentsManager
	{
		// エビデンス変更有り登録コンテンツ
		protected BesErrorID SearchEvidenceAttach(ref ProcInfo info)
		{
			// Clears the error slot of the shared ProcInfo before the query runs.
			info.err.err = null;
			BesErrorID errCode = BesErrorID.ErrorSuccess;
			ContentsEvidenceRuleAttachResult result = new ContentsEvidenceRuleAttachResult();
			// エビデンス変更有りコンテンツを検索
			int retryCnt = 0;
			// Up to three attempts: after the first and second failures it logs and sleeps one
			// second; on the third failure it returns that ExecuteSQL error code without logging,
			// so at most two seconds are spent waiting.
			while (true)
			{
				errCode = this.ExecuteSQL(ref info);
				if (BesErrorUtl.IsSuccess(errCode)) break;

				retryCnt++;
				if (retryCnt >= 3) return errCode;
				BesOutputLog.OutputElseEventLog(BesOutputLog.StringFormat("**** DB error occurred in SearchEvidenceAttach. Retrying... ****"), false);
				// 1秒待ってからリトライ
				System.Threading.Thread.Sleep(1000);
			}

			// When IsDBUse is false, retData is left untouched, but success is still returned.
			if (IsDBUse)
			{
				// Finish and the EContentsID column check are read only from the first row; endID
				// applies to the whole result.
				if (info.data != null && info.data.Count > 0)
				{
					if (info.data[0].data.Contains("Finish") && info.data[0].data["Finish"] != null)
					{
						// 終了フラグ
						result.endID = (int)BesUtil.ConvertInt(info.data[0].data["Finish"], 32);
					}

					// システムID
					result.sysID = BesEnviroment.SystemID;

					// The column check is made only on the first row; after it, every row, the
					// first included, becomes one EntityInfo.
					if (info.data[0].data.Contains("EContentsID") && info.data[0].data["EContentsID"] != null)
					{
						foreach (SQLReadData item in info.data)
						{
							// コンテンツ単位
							ContentsEvidenceRuleAttachResult.EntityInfo detail = new ContentsEvidenceRuleAttachResult.EntityInfo();

							detail.entityID = (int)BesUtil.ConvertInt(item.data["EContentsID"], 32);

							// A null or missing column leaves the matching list null rather than
							// empty, so callers can tell "absent" from "no entries".
							if (item.data.Contains("NewEvd") && item.data["NewEvd"] != null)
							{
								// 追加情報
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(item.data["NewEvd"].ToString());
								detail.newEvidence = new List<ContentsEvidenceRuleAttachResult.EvidenceInfo>();
								// Walks the document's top-level nodes and then their direct
								// children; the XmlElement loop variable casts each child, so a
								// non-element child would throw InvalidCastException.
								foreach (XmlNode node1 in doc.ChildNodes)
								{
									foreach (XmlElement elmEvi in node1)
									{
										// エビデンス単位
										ContentsEvidenceRuleAttachResult.EvidenceInfo evidence = new ContentsEvidenceRuleAttachResult.EvidenceInfo();
										// Each element yields one EvidenceInfo: its EvidenceID
										// attribute plus the root drives built from its nested
										// drive table.
										evidence.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["EvidenceID"]), 32);
										evidence.drive = getAttachDriveList(elmEvi);

										detail.newEvidence.Add(evidence);
									}
								}
							}

							// Current (updated) evidence, parsed exactly like NewEvd.
							if (item.data.Contains("CurEvd") && item.data["CurEvd"] != null)
							{
								// 更新情報
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(item.data["CurEvd"].ToString());
								detail.curEvidence = new List<ContentsEvidenceRuleAttachResult.EvidenceInfo>();
								foreach (XmlNode node1 in doc.ChildNodes)
								{
									foreach (XmlElement elmEvi in node1)
									{
										// エビデンス単位
										ContentsEvidenceRuleAttachResult.EvidenceInfo evidence = new ContentsEvidenceRuleAttachResult.EvidenceInfo();
										evidence.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["EvidenceID"]), 32);
										evidence.drive = getAttachDriveList(elmEvi);

										detail.curEvidence.Add(evidence);
									}
								}
							}

							// Deleted evidence, parsed exactly like NewEvd.
							if (item.data.Contains("DelEvd") && item.data["DelEvd"] != null)
							{
								// 削除情報
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(item.data["DelEvd"].ToString());
								detail.delEvidence = new List<ContentsEvidenceRuleAttachResult.EvidenceInfo>();
								foreach (XmlNode node1 in doc.ChildNodes)
								{
									foreach (XmlElement elmEvi in node1)
									{
										// エビデンス単位
										ContentsEvidenceRuleAttachResult.EvidenceInfo evidence = new ContentsEvidenceRuleAttachResult.EvidenceInfo();
										evidence.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["EvidenceID"]), 32);
										evidence.drive = getAttachDriveList(elmEvi);

										detail.delEvidence.Add(evidence);
									}
								}
							}

							// Unlike the evidence columns, children are read as plain nodes, and
							// only their EGroupID attribute is kept, as an int in noGroup.
							if (item.data.Contains("NoEvd") && item.data["NoEvd"] != null)
							{
								// エビデンス無しグループ情報
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(item.data["NoEvd"].ToString());
								detail.noGroup = new List<int>();
								foreach (XmlNode node1 in doc.ChildNodes)
								{
									foreach (XmlNode node2 in node1)
									{
										detail.noGroup.Add((int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(node2.Attributes["EGroupID"]), 32));
									}
								}
							}

							//ドライブ切替(1:有）
							detail.drvChange = (bool?)BesUtil.ConvertInt(item.data["DrvChange"], 1);
							//パーティション切替(1:有）
							detail.pmtChange = (bool?)BesUtil.ConvertInt(item.data["PmtChange"], 1);

							// Data Locator evidence, parsed like NewEvd; this column is read after
							// the drive and partition change flags.
							if (item.data.Contains("DatEvd") && item.data["DatEvd"] != null)
							{
								// Data Locator情報
								XmlDocument doc = new XmlDocument();
								doc.LoadXml(item.data["DatEvd"].ToString());
								detail.datEvidence = new List<ContentsEvidenceRuleAttachResult.EvidenceInfo>();
								foreach (XmlNode node1 in doc.ChildNodes)
								{
									foreach (XmlElement elmEvi in node1)
									{
										// エビデンス単位
										ContentsEvidenceRuleAttachResult.EvidenceInfo evidence = new ContentsEvidenceRuleAttachResult.EvidenceInfo();
										evidence.id = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["EvidenceID"]), 32);
										evidence.drive = getAttachDriveList(elmEvi);

										detail.datEvidence.Add(evidence);
									}
								}
							}

							// Added only after all columns of the row are parsed, so result.info
							// keeps row order.
							result.info.Add(detail);
						}
					}
				}

				// 正常終了時は結果を返却
				info.retData = result;
			}
			// Reached only after a successful query attempt.
			return BesErrorID.ErrorSuccess;
		}

		/// <summary>
		/// エビデンス設置ドライブ情報取得
		/// </summary>
		private List<ContentsEvidenceRuleAttachResult.AttachDrive> getAttachDriveList(XmlElement element)
		{
			// Holds one root AttachDrive per "row/Drive/row" node found under any child of the
			// element; it stays empty if none match.
			List<ContentsEvidenceRuleAttachResult.AttachDrive> ret = new List<ContentsEvidenceRuleAttachResult.AttachDrive>();
			// テーブルから抜けてドライブ
			foreach (XmlNode node1 in element.ChildNodes)
			{
				foreach (XmlNode node in node1.SelectNodes("row/Drive/row"))
				{
					// A fresh list per drive table, so next-drive links resolve only within the
					// same table.
					List<ContentsManager.EvidenceAttachDrive> driveList = new List<ContentsManager.EvidenceAttachDrive>();
					// リストを作って
					foreach (XmlNode dr in node.ChildNodes)
					{
						var drInfo = this.convertXmlToAttachDrive(dr);

						//サブドライブ作成
						drInfo.attachDrive.SubDrives= new List<ContentsEvidenceRuleAttachResult.AttachDrive>();
						foreach (XmlNode sdr in dr.SelectNodes("di/SubDrive/v"))
						{
							var sdrInfo = this.convertXmlToAttachDrive(sdr);
							drInfo.attachDrive.SubDrives.Add(sdrInfo.attachDrive);
						}

						driveList.Add(drInfo);
					}
					// データを作って
					foreach (var item in driveList)
					{
						// Linking runs after the whole table is converted, so forward references
						// resolve. Find takes the first drive whose driveID equals nextId, and no
						// match sets next to null. Example: drive 5 (root, next 7) and drive 7
						// (next 9) give 5.next = 7 and 7.next = null.
						var nextItem = driveList.Find(delegate(ContentsManager.EvidenceAttachDrive candidate)
							{
								return (item.nextId == candidate.attachDrive.driveID);
							});
						item.attachDrive.next = nextItem == null ? null : nextItem.attachDrive;
					}
					// Only the first drive flagged as root is returned; the others are reachable
					// only through the next chain.
					var rootItem = driveList.Find(delegate(ContentsManager.EvidenceAttachDrive drive)
						{
							return drive.isRoot;
						});
					ret.Add(rootItem.attachDrive);
				}
			}
			return ret;
		}

		/// <summary>
		/// Wraps a new AttachDrive with the root flag and next ID needed for linking. For a td node
		/// those two attributes come from the td itself, then all other attributes come from its di
		/// child; any other node supplies everything directly.
		/// </summary>
		private ContentsManager.EvidenceAttachDrive convertXmlToAttachDrive(XmlNode item)
		{
			ContentsManager.EvidenceAttachDrive eAtDrive = new ContentsManager.EvidenceAttachDrive();
			ContentsEvidenceRuleAttachResult.AttachDrive atDrive = new ContentsEvidenceRuleAttachResult.AttachDrive();
			eAtDrive.attachDrive = atDrive;
			if (item.Name == "td")
			{
				eAtDrive.isRoot = (bool)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["Root"]), 1);
				eAtDrive.nextId = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["NextDriveID"]), 32);
				item = item.SelectSingleNode("di");
			}
			atDrive.driveID = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["DriveID"]), 32);
			atDrive.path = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(item.Attributes["Path"]));
			atDrive.fullPath = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(item.Attributes["FullPath"]));
			atDrive.account = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(item.Attributes["Account"]));
			atDrive.password = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(item.Attributes["Password"]));
			atDrive.attr = (DriveAttribute)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["DriveAttr"]), 16);
			atDrive.protocol = (Protocol)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["Protocol"]), 32);
			// Creates FileAccessTimeout when the new AttachDrive has none, so the four retry and
			// timeout values below can be set.
			if (atDrive.filetimeout == null)
			{
				atDrive.filetimeout = new FileAccessTimeout();
			}
			atDrive.filetimeout.readretry = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["ReadRetry"]), 32);
			atDrive.filetimeout.readtimeout = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["ReadTimeout"]), 32);
			atDrive.filetimeout.writeretry = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["WriteRetry"]), 32);
			atDrive.filetimeout.writetimeout = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(item.Attributes["WriteTimeout"]), 32);
			atDrive.serveraddress = BesUtil.ConvertString(BesUtil.GetXmlAttrValue(item.Attributes["ServerAddress"]));
			// Read with the nullable conversion, unlike the other numeric attributes, and cast to
			// a nullable enum.
			atDrive.deletionMethod = (DeletionMethod?)BesUtil.ConvertInt32Null(BesUtil.GetXmlAttrValue(item.Attributes["DeletionMethod"]));
			// Only dh children are used; if there are several, the last one's ParentDriveID and
			// Priority win.
			foreach (XmlNode vItem in item.ChildNodes)
			{
				if (vItem.Name.Equals("dh"))
				{
					atDrive.ParentDriveId = BesUtil.ConvertInt32Null(BesUtil.GetXmlAttrValue(vItem.Attributes["ParentDriveID"]));
					atDrive.Priority = BesUtil.ConvertInt32Null(BesUtil.GetXmlAttrValue(vItem.Attributes["Priority"]));
				}
			}
			return eAtDrive;
		}

		// 保存期間切れ登録コンテンツ
		protected BesErrorID SearchRetentionOver(ref ProcInfo info)
		{
			// Single attempt with no retry; on failure it logs and returns the ExecuteSQL error
			// code.
			info.err.err = null;
			BesErrorID errCode = BesErrorID.ErrorSuccess;
			ContentsRetentionResult result = new ContentsRetentionResult();
			// 保存期間切れコンテンツを検索
			errCode = this.ExecuteSQL(ref info);
			if (!BesErrorUtl.IsSuccess(errCode))
			{
				BesOutputLog.OutputError("Add error");
				return errCode;
			}

			// Unlike the other searches, retData is set even when IsDBUse is false, to an empty
			// result.
			if (IsDBUse)
			{
				if (info.data != null && info.data.Count > 0)
				{
					// Here Finish becomes a bool end flag, whereas the evidence search stores it
					// as an int endID.
					if (info.data[0].data.Contains("Finish") && info.data[0].data["Finish"] != null)
					{
						// 終了フラグ
						result.end = (bool)BesUtil.ConvertInt(info.data[0].data["Finish"], 1);
					}

					// All entries come from the XML in the first row's Result column; other rows
					// are ignored.
					if (info.data[0].data.Contains("Result") && info.data[0].data["Result"] != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.LoadXml(info.data[0].data["Result"].ToString());
						foreach (XmlNode node1 in doc.ChildNodes)
						{
							foreach (XmlElement elmEvi in node1)
							{
								// 結果単位
								ContentsRetentionResult.ContentsRetentionResultInfo detail = new ContentsRetentionResult.ContentsRetentionResultInfo();
								// システムID
								detail.sysID = BesEnviroment.SystemID;
								// One entry per element, with the system ID taken from the
								// environment rather than from the data.
								detail.eContentsID = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["EContentsID"]), 32);
								detail.driveId = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["DriveId"]), 32);
								detail.nextDrive = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["NextDrive"]), 32);
								detail.nextDriveAttr = (int)BesUtil.ConvertInt(BesUtil.GetXmlAttrValue(elmEvi.Attributes["NextDriveAttr"]), 32);
								result.info.Add(detail);
							}
						}
					}
				}
			}

			// 正常終了時は結果を返却
			info.retData = result;
			return BesErrorID.ErrorSuccess;
		}

		// 配置不要登録コンテンツ
		protected BesErrorID SearchUnnecessary(ref ProcInfo info)
		{
			info.err.err = null;
			BesErrorID errCode = BesErrorID.ErrorSuccess;
			ContentsUnnecessaryResult result = new ContentsUnnecessaryResult();
			// Single attempt with no retry, the same as SearchRetentionOver.
			errCode = this.ExecuteSQL(ref info);
			if (!BesErrorUtl.IsSuccess(errCode))
			{
				BesOutputLog.OutputError("Add error");
				return errCode;
			}

			if (IsDBUse)
			{
				// 正常終了時は結果を返却
				if (info.data != null && info.data.Count > 0)
				{
					// One entry per row. Columns are indexed without Contains checks, and the
					// system ID comes from each row's SystemID column.
					for (int i = 0; i < info.data.Count; i++)
					{
						ContentsUnnecessaryResultInfo detail = new ContentsUnnecessaryResultInfo();
						// システムID
						detail.sysID = (Int16)BesUtil.ConvertInt(info.data[i].data["SystemID"], 16);
						detail.entityID = (int)BesUtil.ConvertInt(info.data[i].data["EcontentsID"], 32);
						detail.status = (ContentsStatus)BesUtil.ConvertInt(info.data[i].data["ContentsStatus"], 32);
						// A null Path stays null, while a null FileKey becomes an empty string.
						detail.path = info.data[i].data["Path"] == null ? null : info.data[i].data["Path"].ToString();
						detail.fileKey = info.data[i].data["FileKey"] == null ? String.Empty : info.data[i].data["FileKey"].ToString();
						result.info.Add(detail);
					}
				}
				// Set whenever IsDBUse is true, so an empty result is returned when there are no
				// rows.
				info.retData = result;
			}
			return BesErrorID.ErrorSuccess;
		}

		// 移送先配置あるか確認
		protected BesErrorID MoveCheck(ref ProcInfo info)
		{
			info.err.err = null;
			BesErrorID errCode = BesErrorID.ErrorSuccess;
			errCode = this.ExecuteSQL(ref info);
			if (!BesErrorUtl.IsSuccess(errCode))
			{
				BesOutputLog.OutputError("Add error");
				return errCode;
			}

			if (IsDBUse)
			{
				// 正常終了時は結果を返却
				if (!IsNullEmptyHashTable(ref info.output) && info.output[0].data.Contains("@Result"))
				{
					info.retData = info.output[0].data["@Result"];
				}
			}
			return BesErrorID.ErrorSuccess;
		}
	}
}
