/*
 * Merges bookmark, snapshot, user-info, event-info and metadata-change records into an XML file
 * with a GENERAL root. It replaces only the sections selected by flags and leaves other existing
 * tags in place. It saves only if the file on disk is still identical to the text read at the
 * start. A second group of methods loads metadata XML and fills an XMLMetaData object section by
 * section, with the file-info section required and the others optional. The remaining methods
 * collect e-mail addresses of valid users, optionally filtered by group, and send one mail to a
 * single address.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Security.Principal;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
	internal partial class BesUtil
	{
		/// <summary>
		/// Returns ErrorSuccess after saving, ErrorSuccessNoNeed after deleting an empty file, and
		/// ErrorFileCreate when the file changed during editing or any step throws. Each write flag
		/// controls one section: the section's existing tags are removed and new ones appended. A
		/// section whose flag is false keeps its existing content.
		/// </summary>
		private static BesErrorID WriteXmlBookmark(string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile, bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, ContentsKind kind, bool deleteEmptyFile, ContentsKind copyKind)
		{
			//メタ更新してBWCからコピーすると他のタグが削除される問題に対応
			try
			{
				// Stays empty when the file is missing. The same text later seeds the document and
				// serves as the baseline for the concurrent-change check before saving.
				string oldText = string.Empty;

				try
				{
					using (StreamReader sr = new StreamReader(xmlPath))
					{
						oldText = sr.ReadToEnd();

						sr.Close();
					}
				}
				catch (FileNotFoundException)
				{
				}
				catch (Exception e)
				{
					string strtemp = string.Format("WriteXmlBookmark[chk1] : Can't access. xmlPath={0}, ex={1}", xmlPath, e.ToString());

					BesOutputLog.OutputElseEventLog(strtemp);
					Logger.BESLogger.Instance.Error(strtemp);
					// The rethrown exception reaches the outer catch, so an unreadable file ends
					// in ErrorFileCreate without anything being written.
					throw e;
				}

				XmlDocument doc = new XmlDocument();

				// A requested new file starts from an empty GENERAL root, so any existing content
				// is dropped. The old text is still compared before saving.
				if (createFile)
				{
					XmlElement rootTag = doc.CreateElement("GENERAL");

					doc.AppendChild(rootTag);

					XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);

					doc.InsertBefore(dec, rootTag);
				}
				else
				{
					// A missing or empty file is treated like a new one. Setting createFile here
					// skips the tag-removal step and enables the EVENTINFO block further down.
					if (String.IsNullOrEmpty(oldText))
					{
						XmlElement rootTag = doc.CreateElement("GENERAL");

						doc.AppendChild(rootTag);

						XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "utf-8", null);

						doc.InsertBefore(dec, rootTag);

						createFile = true;
					}
					else
					{
						// Malformed existing XML throws here and is reported through the outer
						// catch as ErrorFileCreate.
						doc.LoadXml(oldText);
					}
				}

				XmlNode root = doc.SelectSingleNode("GENERAL");

				//bwc2 / mk3 のときは、空のメタタグを書かせる
				if (copyKind == ContentsKind.Bwc2Contents || copyKind == ContentsKind.AVContents
					|| copyKind == ContentsKind.Mk3Contents || copyKind == ContentsKind.Bwc4Contents
					|| copyKind == ContentsKind.Mk4Contents)
				{
					// For these copy sources, snapshot, metadata-change and merged-bookmark tags
					// are neither removed nor rewritten, so those parts of the existing file
					// survive unchanged.
					writeShapshot = false;
					writeMetaChanges = false;
					writeMergedBookmark = false;
				}

				// Removal runs before the append blocks so that rewriting a section replaces its
				// tags instead of duplicating them. A freshly created document has nothing to
				// remove.
				if (!createFile)
				{
					if (writeBookmark)
					{
						removeNodes(root, "BOOKMARK");
					}

					if (writeShapshot)
					{
						removeNodes(root, "SNAPSHOT");
					}

					if (writeUseInfo)
					{
						removeNodes(root, "USERINFO");
					}

					if (writeMetaChanges)
					{
						removeNodes(root, "METADATA_USERCHANGES");
					}

					if (writeMergedBookmark)
					{
						removeNodes(root, "MERGED_BOOKMARK");
					}
				}

				if (writeBookmark)
				{
					if (bookData.bookmark != null)
					{
						// Only UserInput entries become BOOKMARK tags. Snapshot entries in the
						// same list are written by the SNAPSHOT block below, and other event kinds
						// are not written.
						foreach (XMLBookmarkData.XMLBookmark data in bookData.bookmark)
						{
							if (ContentsEventKind.UserInput == data.bookType)
							{
								XmlElement ele = doc.CreateElement("BOOKMARK");

								addElement(doc, ele, "VID", data.field5);
								// Truncated only when neither kind nor copyKind is Bwc2, Mk3, Bwc4
								// or Mk4 and the value is longer than 10 characters. A
								// 15-character AREA keeps its first 10 characters; one of exactly
								// 10 is written unchanged.
								string strArea = data.field4;
								//if (ファイルがBESファイルのとき)

								if (ContentsKind.Bwc2Contents != kind && ContentsKind.Mk3Contents != kind && ContentsKind.Bwc4Contents != kind && ContentsKind.Mk4Contents != kind
									&& data.field4 != null && 10 < data.field4.Length
										&& copyKind != ContentsKind.Bwc2Contents
										&& copyKind != ContentsKind.Mk3Contents
										&& copyKind != ContentsKind.Bwc4Contents
										&& copyKind != ContentsKind.Mk4Contents)
								{
									//google mapを含んでいるかどうかチェックしていたけど、大文字小文字・桁数チェックでいいっぽいのでやめます。
									strArea = data.field4.Substring(0, 10);
								}
								addElement(doc, ele, "AREA", strArea);

								if (copyKind == ContentsKind.Bwc2Contents || copyKind == ContentsKind.Mk3Contents || copyKind == ContentsKind.AVContents || copyKind == ContentsKind.Bwc4Contents || copyKind == ContentsKind.Mk4Contents)
								{
									//これは、bwcからbwcにコピーする場合にだけ使われる。
									//ICVXML_Parserはbwcから映像メタをUTCで取得する。
									string validTS = getTsString(isLocal ? data.ts : data.utcTs);

									// When the UTC value is missing for a copy, the local ts is
									// used instead so TS is not left empty. With isLocal true both
									// calls read the same field.
									if (string.IsNullOrEmpty(validTS))
									{
										validTS = getTsString(data.ts);
									}
									addElement(doc, ele, "TS", validTS);
								}
								else
								{
									//bwcとAV用のbookmark.dataにはts列にutc時間が入っている。シナミから作られるデータはローカル時間になっている
									addElement(doc, ele, "TS", getTsString(isLocal ? data.ts : data.utcTs));
								}

								// CH is written, possibly as an empty tag, when the target kind is
								// one of the four device kinds or a channel exists. Otherwise, for
								// these four copy kinds only, a missing channel becomes "*". An AV
								// copy without a channel gets no CH tag at all.
								if (ContentsKind.Mk3Contents == kind || ContentsKind.Bwc2Contents == kind || ContentsKind.Mk4Contents == kind || ContentsKind.Bwc4Contents == kind || data.channel != null)
								{
									//MkⅢからの変換の場合は空のタグを出力する必要がある(BID,CHはタグしかないので。)
									//BWCプレーヤからICVXML_Parserを使用して取得している場合は、chがnullでいいのでタグだけを出力する。
									addElement(doc, ele, "CH", data.channel);
								}
								//BWC以外の機種から、ブックマークをコピーした時にCHを*で書き込む
								else if (copyKind == ContentsKind.Bwc2Contents || copyKind == ContentsKind.Mk3Contents || copyKind == ContentsKind.Bwc4Contents || copyKind == ContentsKind.Mk4Contents)
								{
									if (data.channel == null)
									{
										addElement(doc, ele, "CH", "*");
									}
								}

								// Because && binds tighter than ||, this reads as: target kind is
								// one of the four and the bookmark kind is Classify, or a BID
								// value exists. Either case writes the tag, possibly empty.
								if ((ContentsKind.Bwc2Contents == kind || ContentsKind.Mk3Contents == kind || ContentsKind.Bwc4Contents == kind || ContentsKind.Mk4Contents == kind) && ContentsBookmarkKind.Classify == data.bookKind || data.bid != null)
								{
									//Mk3からの変換の場合は空のタグを出力する必要がある。
									//BWCプレーヤからICVXML_Parserを使用して取得している場合は、nullでいいのでタグだけを出力する。

									addElement(doc, ele, "BID", data.bid);
								}

								addElement(doc, ele, "EVENTTYPE", data.evType);
								addElement(doc, ele, "DESC", data.desc);

								// Child order within BOOKMARK is VID, AREA, TS, then optional CH
								// and BID, then EVENTTYPE and DESC.
								root.AppendChild(ele);
							}
						}
					}
				}

				if (writeShapshot)
				{
					if (bookData.bookmark != null)
					{
						foreach (XMLBookmarkData.XMLBookmark data in bookData.bookmark)
						{
							// Snapshot tags are built from the same bookmark list as BOOKMARK,
							// filtered on the other event kind, and add FRAME and MD5_Key in place
							// of the area and channel data.
							if (ContentsEventKind.Snapshot == data.bookType)
							{
								XmlElement ele = doc.CreateElement("SNAPSHOT");

								addElement(doc, ele, "VID", data.field5);
								addElement(doc, ele, "TS", getTsString(isLocal ? data.ts : data.utcTs));
								addElement(doc, ele, "FRAME", data.frame);
								addElement(doc, ele, "DESC", data.desc);
								addElement(doc, ele, "MD5_Key", data.md5Key);

								root.AppendChild(ele);
							}
						}
					}
				}

				if (writeUseInfo)
				{
					if (bookData.caseFile != null)
					{
						foreach (XMLBookmarkData.XMLCaseFile data in bookData.caseFile)
						{
							XmlElement ele = doc.CreateElement("USERINFO");

							// INFO_ID is the case file number prefixed with CFN. A caseFileNum of
							// 12 gives INFO_ID "CFN12" and DATA "12".
							addElement(doc, ele, "INFO_ID", "CFN" + data.caseFileNum);
							addElement(doc, ele, "DATA", data.caseFileNum);

							root.AppendChild(ele);
						}
					}

					// The forced classify note becomes its own USERINFO entry whose INFO_ID holds
					// the note text and which has no DATA child.
					if (!string.IsNullOrEmpty(bookData.forceClassifyNote))
					{
						XmlElement ele = doc.CreateElement("USERINFO");

						addElement(doc, ele, "INFO_ID", bookData.forceClassifyNote);

						root.AppendChild(ele);
					}
				}

				//通常再生データ書き出し処理で使用
				if (createFile)
				{
					//凍結情報を出力
					if (bookData.xmlXMLFixedSecurityEventInfo != null)
					{

						// EVENTINFO is only added to a freshly created document. It is not in the
						// removal list, so an existing file's EVENTINFO is never replaced by this
						// method.
						XmlNode eventInfo = doc.CreateNode(XmlNodeType.Element, "EVENTINFO", String.Empty);

						XmlNode fileList = doc.CreateNode(XmlNodeType.Element, "FileList", String.Empty);

						XmlNode fileNode;
						XmlNode tempNode;
						XmlText newValue;


						for (int i = 0; i < bookData.xmlXMLFixedSecurityEventInfo.Count; ++i)
						{
							fileNode = doc.CreateNode(XmlNodeType.Element, "File", String.Empty);

							//e-JJ089TP_0 ファイル名
							tempNode = doc.CreateNode(XmlNodeType.Element, "F-Name", "");
							// The text passed to CreateTextNode is overwritten by the next
							// assignment, so the element's content is the record's value, not the
							// tag name. The same pattern repeats for every child below.
							newValue = doc.CreateTextNode("F-Name");
							newValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].fileName;
							tempNode.PrependChild(newValue);
							fileNode.AppendChild(tempNode);

							//e-JJ088TP_0 録画日時1
							tempNode = doc.CreateNode(XmlNodeType.Element, "RecST", "");
							newValue = doc.CreateTextNode("RecST");
							newValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recST;
							tempNode.PrependChild(newValue);
							fileNode.AppendChild(tempNode);

							//e-JJ088TP_1 録画日時2
							tempNode = doc.CreateNode(XmlNodeType.Element, "RecET", "");
							newValue = doc.CreateTextNode("RecET");
							newValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recET;
							tempNode.PrependChild(newValue);
							fileNode.AppendChild(tempNode);

							//e-JJ088TP_2 録画レート
							tempNode = doc.CreateNode(XmlNodeType.Element, "RecDR", "");
							newValue = doc.CreateTextNode("RecDR");
							newValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recDR;
							tempNode.PrependChild(newValue);
							fileNode.AppendChild(tempNode);

							//e-JJ088TP _3 MD5
							tempNode = doc.CreateNode(XmlNodeType.Element, "Hash-Key", "");
							newValue = doc.CreateTextNode("Hash-Key");
							newValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].hashKey;
							tempNode.PrependChild(newValue);
							fileNode.AppendChild(tempNode);

							// One File element per entry, each with F-Name, RecST, RecET, RecDR
							// and Hash-Key in that order.
							fileList.AppendChild(fileNode);
						}

						eventInfo.AppendChild(fileList);

						root.AppendChild(eventInfo);
					}
				}

				if (writeMetaChanges && !string.IsNullOrEmpty(bookData.metaChanges))
				{
					XmlElement ue = doc.CreateElement("METADATA_USERCHANGES");

					// The stored string is parsed as an XML fragment. Text that is not well formed
					// throws and ends the whole write as ErrorFileCreate.
					ue.InnerXml = bookData.metaChanges;

					root.AppendChild(ue);
				}//新フォーマットメタ

				// The structured form is built only when no raw metaChanges string exists, so at
				// most one METADATA_USERCHANGES tag comes from this method per call.
				if ((writeMetaChanges && bookData.xmlMetaChanges.officer != null) && string.IsNullOrEmpty(bookData.metaChanges))
				{
					//////////////////////////////////Outer/////////////////////////////////
					XmlNode UserChanges = doc.CreateNode(XmlNodeType.Element, "METADATA_USERCHANGES", String.Empty);

					//////////////////////////////////Outer/////////////////////////////////

					//////////////////////////////////Officer/////////////////////////////////
					XmlNode Officers = doc.CreateNode(XmlNodeType.Element, "Officers", String.Empty);
					XmlNode Officer;
					XmlAttribute OfficerNo;
					XmlNode tempNode;
					XmlText newValue;

					for (int i = 0; i < bookData.xmlMetaChanges.officer.Count; ++i)
					{
						Officer = doc.CreateNode(XmlNodeType.Element, "Officer", String.Empty);
						OfficerNo = doc.CreateAttribute("no");
						// Numbering is 1-based by list position, so the first officer gets no="1"
						// and the third no="3".
						OfficerNo.Value = (i + 1).ToString();
						Officer.Attributes.Append(OfficerNo);

						//First
						tempNode = doc.CreateNode(XmlNodeType.Element, "First", "");
						newValue = doc.CreateTextNode("First");
						newValue.Value = bookData.xmlMetaChanges.officer[i].first;
						tempNode.PrependChild(newValue);
						Officer.AppendChild(tempNode);

						//Middle
						tempNode = doc.CreateNode(XmlNodeType.Element, "Middle", "");
						newValue = doc.CreateTextNode("Middle");
						newValue.Value = bookData.xmlMetaChanges.officer[i].middle;
						tempNode.PrependChild(newValue);
						Officer.AppendChild(tempNode);

						//Last
						tempNode = doc.CreateNode(XmlNodeType.Element, "Last", "");
						newValue = doc.CreateTextNode("Last");
						newValue.Value = bookData.xmlMetaChanges.officer[i].last;
						tempNode.PrependChild(newValue);
						Officer.AppendChild(tempNode);

						//O-ID
						tempNode = doc.CreateNode(XmlNodeType.Element, "O-ID", "");
						newValue = doc.CreateTextNode("O-ID");
						newValue.Value = bookData.xmlMetaChanges.officer[i].oid;
						tempNode.PrependChild(newValue);
						Officer.AppendChild(tempNode);
						Officers.AppendChild(Officer);

					}

					UserChanges.AppendChild(Officers);
					///////////////////////////////////Officer/////////////////////////////////

					///////////////////////////////////V-ID/////////////////////////////////
					tempNode = doc.CreateNode(XmlNodeType.Element, "V-ID", "");
					newValue = doc.CreateTextNode("V-ID");
					newValue.Value = bookData.xmlMetaChanges.field5;
					tempNode.PrependChild(newValue);
					UserChanges.AppendChild(tempNode);
					///////////////////////////////////V-ID/////////////////////////////////

					///////////////////////////////////Area/////////////////////////////////
					tempNode = doc.CreateNode(XmlNodeType.Element, "Area", "");
					newValue = doc.CreateTextNode("Area");
					newValue.Value = bookData.xmlMetaChanges.field4;
					tempNode.PrependChild(newValue);
					UserChanges.AppendChild(tempNode);
					///////////////////////////////////Area/////////////////////////////////

					///////////////////////////////////UnitName/////////////////////////////////
					tempNode = doc.CreateNode(XmlNodeType.Element, "UnitName", "");
					newValue = doc.CreateTextNode("UnitName");
					newValue.Value = bookData.xmlMetaChanges.field2;
					tempNode.PrependChild(newValue);
					UserChanges.AppendChild(tempNode);
					///////////////////////////////////UnitName/////////////////////////////////

					///////////////////////////////////Agency/////////////////////////////////
					tempNode = doc.CreateNode(XmlNodeType.Element, "Agency", "");
					newValue = doc.CreateTextNode("Agency");
					newValue.Value = bookData.xmlMetaChanges.field1;
					tempNode.PrependChild(newValue);
					UserChanges.AppendChild(tempNode);
					///////////////////////////////////Agency/////////////////////////////////

					///////////////////////////////////Shift-PTN/////////////////////////////////

					Officers = doc.CreateNode(XmlNodeType.Element, "Shift", String.Empty);
					tempNode = doc.CreateNode(XmlNodeType.Element, "PTN", "");
					newValue = doc.CreateTextNode("PTN");
					newValue.Value = bookData.xmlMetaChanges.field3;
					tempNode.PrependChild(newValue);
					Officers.AppendChild(tempNode);
					UserChanges.AppendChild(Officers);


					///////////////////////////////////Shift-PTN/////////////////////////////////

					if (!string.IsNullOrEmpty(bookData.xmlMetaChanges.fileName))
					{
						///////////////////////////////////fileName/////////////////////////////////
						tempNode = doc.CreateNode(XmlNodeType.Element, "F-Name", "");
						newValue = doc.CreateTextNode("F-Name");
						newValue.Value = bookData.xmlMetaChanges.fileName;
						tempNode.PrependChild(newValue);
						UserChanges.AppendChild(tempNode);
						///////////////////////////////////fileName/////////////////////////////////
					}

					//新フォーマットではrecorddateだけを記録する
					//メタタグ入力も記録するため
					if (!string.IsNullOrEmpty(bookData.xmlMetaChanges.recordStart))
					{
						///////////////////////////////////recordStart/////////////////////////////////
						tempNode = doc.CreateNode(XmlNodeType.Element, "RecST", "");
						newValue = doc.CreateTextNode("RecST");
						newValue.Value = bookData.xmlMetaChanges.recordStart;
						tempNode.PrependChild(newValue);
						UserChanges.AppendChild(tempNode);
						///////////////////////////////////recordStart/////////////////////////////////
					}

					if (!string.IsNullOrEmpty(bookData.xmlMetaChanges.hashKey))
					{
						///////////////////////////////////Hash-Key/////////////////////////////////
						tempNode = doc.CreateNode(XmlNodeType.Element, "Hash-Key", "");
						newValue = doc.CreateTextNode("Hash-Key");
						newValue.Value = bookData.xmlMetaChanges.hashKey;
						tempNode.PrependChild(newValue);
						UserChanges.AppendChild(tempNode);
						///////////////////////////////////Hash-Key/////////////////////////////////
					}

					root.AppendChild(UserChanges);
				}

				//アピコンから取ったブックマークは1、bwcから取ったブックマークが0の操作はやってません
				if (writeMergedBookmark)
				{
					if (bookData.mergedBookmark != null)
					{
						foreach (XMLBookmarkData.XMLMergedBookmark data in bookData.mergedBookmark)
						{
							// Appending before filling is harmless because the element is the same
							// object. Its children still end up in the listed order.
							XmlElement ele = doc.CreateElement("MERGED_BOOKMARK");

							root.AppendChild(ele);

							addElement(doc, ele, "VID", data.field5);
							addElement(doc, ele, "AREA", data.field4);
							addElement(doc, ele, "TS", getTsString(isLocal ? data.ts : data.utcTs));
							addElement(doc, ele, "EVENTTYPE", data.evType);
							addElement(doc, ele, "DESC", data.desc);
							// Booleans are stored as "1" or "0", so linkPosition true writes 1 and
							// deleted false writes 0.
							addElement(doc, ele, "LINKPOSITION", data.linkPosition ? "1" : "0");
							addElement(doc, ele, "CONTENTSID", data.entityID.ToString());
							addElement(doc, ele, "SEQ", data.seq.ToString());
							addElement(doc, ele, "DELETE", data.deleted ? "1" : "0");
						}
					}
				}

				// Saves when empty files are kept or when GENERAL has at least one child. With
				// deleteEmptyFile true and no children left, the file is deleted instead.
				if (!deleteEmptyFile || 0 < root.ChildNodes.Count)
				{
					string newText = String.Empty;

					//上書き禁止
					try
					{
						// The file is read again so that a change made by another writer since the
						// first read can be detected before overwriting.
						using (StreamReader sr = new StreamReader(xmlPath))
						{
							newText = sr.ReadToEnd();

							sr.Close();
						}
					}
					catch (FileNotFoundException)
					{
					}
					catch (Exception e)
					{
						string strtemp = string.Format("WriteXmlBookmark[chk2] : Can't access. xmlPath={0}, ex={1}", xmlPath, e.ToString());

						BesOutputLog.OutputElseEventLog(strtemp);
						Logger.BESLogger.Instance.Error(strtemp);
						throw e;
					}

					// Both reads give empty text when the file is absent, so a file that is still
					// missing compares equal and is created. A file that appeared or changed
					// meanwhile blocks the save.
					if (oldText == newText)
					{
						doc.Save(xmlPath);
					}
					else
					{
						string strtemp = string.Format("WriteXmlBookmark : Can't save. (Updated during editing.) xmlPath={0}", xmlPath);

						BesOutputLog.OutputElseEventLog(strtemp);
						Logger.BESLogger.Instance.Error(strtemp);
						return BesErrorID.ErrorFileCreate;
					}

				}
				else if (deleteEmptyFile)
				{
					// Reported as a distinct success code so callers can tell a removed file from
					// a written one.
					DirFileUtil.DeleteFile(xmlPath);
					return BesErrorID.ErrorSuccessNoNeed;
				}
			}
			catch (Exception e)
			{
				// Logs the access rules of the target path along with the exception before
				// reporting the failure.
				PermitChk.OutLog_AccessRules(xmlPath, e);
				return BesErrorID.ErrorFileCreate;
			}

			return BesErrorID.ErrorSuccess;
		}

		/// <summary>
		/// Text that DateTime.TryParse accepts is reformatted as month-day-year with a 24-hour
		/// time. Null, empty or unparseable text is returned unchanged, so "abc" stays "abc".
		/// </summary>
		private static string getTsString(string ts)
		{
			DateTime time;
			if (string.IsNullOrEmpty(ts) || !DateTime.TryParse(ts, out time))
			{
				return ts;
			}

			return string.Format("{0:MM-dd-yyyy HH:mm:ss}", time);
		}

		/// <summary>
		/// The element is always appended, so the tag exists even without a value. Null, empty or
		/// whitespace-only text such as "   " gives an empty element rather than stored spaces.
		/// </summary>
		private static void addElement(XmlDocument doc, XmlElement parent, string tag, string innterText)
		{
			XmlElement child = doc.CreateElement(tag);

			if (innterText != null && !string.IsNullOrEmpty(innterText.Trim()))
			{
				child.InnerText = innterText;
			}

			parent.AppendChild(child);
		}

		/// <summary>
		/// The selection is relative to parent, so only direct children with this tag name are
		/// removed. Deeper elements with the same name stay.
		/// </summary>
		private static void removeNodes(XmlNode parent, string tag)
		{
			XmlNodeList removeNodes = parent.SelectNodes(tag);

			foreach (XmlNode child in removeNodes)
			{
				parent.RemoveChild(child);
			}
		}

		/// <summary>
		/// Fills data section by section. Video, P and BEC info tolerate ErrorGenericSupport and
		/// are then left at their defaults. File info must succeed, because its time zone name and
		/// GMT values feed the P info step.
		/// </summary>
		private static BesErrorID parseXmlMeta(XmlDocument xd, bool isLocal, out XMLMetaData data)
		{
			data = new XMLMetaData();

			BesErrorID ret = BesErrorID.ErrorSuccess;
			XMLMetaData.XMLMetaVInfo vInfo;
			XMLMetaData.XMLMetaFInfo fInfo;
			List<XMLMetaData.XMLMetaPInfo> pInfo;
			XMLMetaData.XMLMetaBECInfo becInfo;

			// The readers below take a UTC flag, so the caller's local flag is inverted once here.
			bool isUtc = !isLocal;

			ret = GetVideoInfoFromMeta(ref xd, out vInfo);

			///XMLMetaParser trans to INFO used
			if (BesErrorID.ErrorSuccess == ret)
			{
				data.vInfo = vInfo;
			}
			else if (BesErrorID.ErrorGenericSupport != ret)
			{
				return ret;
			}

			ret = GetFileInfoFromMeta(ref xd, out fInfo, isUtc);

			if (BesErrorID.ErrorSuccess == ret)
			{
				data.fInfo = fInfo;
			}
			else
			{
				return ret;
			}

			ret = GetPInfoFromMeta(ref xd, out pInfo, fInfo.tZoneName1, fInfo.tZoneGMT, isUtc);

			if (BesErrorID.ErrorSuccess == ret)
			{
				data.pInfo = pInfo;
			}
			else if (BesErrorID.ErrorGenericSupport != ret)
			{
				return ret;
			}

			ret = GetBECInfoFromMeta(ref xd, out becInfo);

			if (BesErrorID.ErrorSuccess == ret)
			{
				data.becInfo = becInfo;
			}
			else if (BesErrorID.ErrorGenericSupport != ret)
			{
				return ret;
			}


			// Each MD5 key is taken from the first matching element anywhere in the document. A
			// missing key leaves its field at the default.
			if (xd.GetElementsByTagName("MD5-Key1").Count != 0)
			{
				data.md5Key1 = xd.GetElementsByTagName("MD5-Key1")[0].InnerText;
			}
			if (xd.GetElementsByTagName("MD5-Key2").Count != 0)
			{
				data.md5Key2 = xd.GetElementsByTagName("MD5-Key2")[0].InnerText;
			}
			if (xd.GetElementsByTagName("MD5-Key3").Count != 0)
			{
				data.md5Key3 = xd.GetElementsByTagName("MD5-Key3")[0].InnerText;
			}

			return BesErrorID.ErrorSuccess;
		}

		/// <summary>
		/// The login uses the directory of the first path, so the array must hold at least one
		/// entry. The parser converts the files to a metadata string, which then goes through the
		/// same parsing as a loaded document.
		/// </summary>
		private static BesErrorID ParseXmlMeta(string[] xmlPath, ContentsKind kind, string account, string password, bool isLocal, out XMLMetaData data)
		{
			data = new XMLMetaData();

			{
				BesErrorID ret = LoginDrive(Path.GetDirectoryName(xmlPath[0]), account, password, true, false);

				if (!BesErrorUtl.IsSuccess(ret))
				{
					return ret;
				}
			}

			try
			{
				COMMON.ICV_XML_Parser xmlParser = new COMMON.ICV_XML_Parser();
				xmlParser.Open(xmlPath);

				string xmlMeta;
				if (!xmlParser.ConvertToMeta20(out xmlMeta))
				{
					return BesErrorID.ErrorGeneric;
				}

				XmlDocument xd = new XmlDocument();

				xd.LoadXml(xmlMeta);

				return parseXmlMeta(xd, isLocal, out data);
			}
			catch
			{
			}

			return BesErrorID.ErrorGeneric;
		}

		private static BesErrorID ParseXmlMeta(string xmlPath, string account, string password, bool isLocal, out XMLMetaData data)
		{
			data = new XMLMetaData();

			{
				// A failed login is returned as is, before any file access.
				BesErrorID ret = LoginDrive(Path.GetDirectoryName(xmlPath), account, password, true, false);

				if (!BesErrorUtl.IsSuccess(ret))
				{
					return ret;
				}
			}

			XmlDocument xd = new XmlDocument();

			try
			{
				xd.Load(xmlPath);

				return parseXmlMeta(xd, isLocal, out data);
			}
			catch
			{
			}

			// A file that cannot be loaded or parsed returns success with the empty XMLMetaData,
			// so callers cannot tell it apart from a file without metadata by the code alone.
			return BesErrorID.ErrorSuccess; /// エラーではないが
		}

		private static BesErrorID ParseXmlMetaFromBEC(string xmlPath, string account, string password, bool isLocal, out XMLMetaData data)
		{
			data = new XMLMetaData();

			//ログイン処理はBESClientで行うためここに書くとログアウトロジック進んでエラー

			XmlDocument xd = new XmlDocument();

			try
			{
				// Load failures are handled like the overload above: success with empty data.
				xd.Load(xmlPath);

				return parseXmlMeta(xd, isLocal, out data);
			}
			catch
			{
			}

			return BesErrorID.ErrorSuccess; /// エラーではないが
		}

		/// <summary>
		/// Collects addresses of valid users with sysID 0. A null groupID takes every user with an
		/// address. Otherwise only users whose group list contains the ID are kept. Users without
		/// an address are skipped, and a shared address is added once per user.
		/// </summary>
		public static BesErrorID GetSendMailMember(int? groupID, out List<string> mailAddress)
		{
			mailAddress = new List<string>();
			IUserManager userMgr = CreateBaseInstance.CreateUserManager(true);

			try
			{
				UserSearchParam param = new UserSearchParam();

				param.sysID = 0;
				param.validFlag = true;

				UserSearchResultDetail detail;
				DBErrorInfo dbErr;

				BesErrorID ret = userMgr.SearchDetail(param, out detail, out dbErr);

				// A failed search is logged with the database error ID and text and returned.
				// Exceptions, however, are swallowed, so the method then reports success with the
				// addresses gathered so far.
				if (!BesErrorUtl.IsSuccess(ret))
				{
					BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(
					BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotGetMailAddress",
					dbErr.errID), dbErr.err
					), false);

					return ret;
				}

				foreach (UserDetailInfo user in detail.userInfo)
				{
					if (!string.IsNullOrEmpty(user.email))
					{
						if (!groupID.HasValue || (null != user.groups && user.groups.Contains(groupID.Value)))
						{
							mailAddress.Add(user.email);
						}
					}
				}
			}
			catch
			{
			}
			finally
			{
				// The user manager is disposed on every path, including the early return and
				// swallowed exceptions.
				if (null != userMgr)
				{
					userMgr.Dispose();
					userMgr = null;
				}
			}

			return BesErrorID.ErrorSuccess;
		}

		public static BesErrorID SendMail(string subject, string contents, string mailAddress)
		{
			// Wraps the single address in a one-element list and delegates to the list-based
			// SendMail overload, returning its result.
			List<string> parm = new List<string>();

			parm.Add(mailAddress);

			return SendMail(subject, contents, parm);
		}
	}
}
