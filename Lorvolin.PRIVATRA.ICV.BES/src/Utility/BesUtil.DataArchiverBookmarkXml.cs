/*
 * Provides three static helpers for the partial BesUtil class, each driven by the protocol,
 * credentials and timeout settings carried in a WrapperParam. The first reports available, total
 * and free space for a drive, through a DataArchiver volume query, DriveInfo for a local drive, or
 * a share login followed by GetDiskFreeSpaceEx. The second builds or updates an XML file whose
 * root element is GENERAL, replacing the selected sections (bookmarks, snapshots, user
 * information, metadata changes, merged bookmarks) and adding a security event list only to a new
 * file. For DataArchiver complete deletion it must log in first, then announce the delete, remove
 * the local file and confirm the delete, in that order. The third copies or moves a file where
 * either side may be Azure Blob storage, and always tries to remove empty folders afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Win32;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    using Protocol = Lorvolin.PRIVATRA.ICV.BES.Base.Protocol;

    internal partial class BesUtil
    {
        #region DWAgentのディスク空き容量情報取得

        /// <summary>
        /// All three sizes are zeroed first, so every early error return leaves them at 0; the
        /// method returns ErrorSuccess only when one of the three branches below completes.
        /// </summary>
        static BesErrorID DArcGetDriveSize(WrapperParam wparam, string drive, string account, string password, out ulong availableSize, out ulong diskSize, out ulong freeSize)
        {
            availableSize = 0;
            diskSize = 0;
            freeSize = 0;

            string sdrive = string.IsNullOrEmpty(drive) ? null : drive;
            if (string.IsNullOrEmpty(sdrive))
            {
                return BesErrorID.ErrorGenericParam;
            }
            // Only the text after the last backslash is kept, so "a\b\c" becomes "c", and a value
            // with no backslash is left as it is.
            string[] list = sdrive.Split('\\');
            sdrive = list[list.Length - 1];

            try
            {
                if (wparam.protocol == Protocol.DataArchiver)
                {
                    // A missing server address or account, or a null password, is reported as a
                    // login failure before any connection is attempted; an empty password is
                    // allowed.
                    if (string.IsNullOrEmpty(wparam.serveraddress) ||
                        string.IsNullOrEmpty(wparam.account) ||
                        (wparam.password == null))
                    {
                        return BesErrorID.ErrorUserLoginOut;
                    }
                    DAMAccess.DAMLoginInfo dcomprmInfo = new DAMAccess.DAMLoginInfo();
                    dcomprmInfo.Ipaddress = wparam.serveraddress;
                    dcomprmInfo.AccountID = wparam.account;
                    dcomprmInfo.password = wparam.password;
                    // The timeout settings are cloned so that the login info does not share the
                    // caller's FileAccessTimeout; a fresh default is used when none is set.
                    dcomprmInfo.FATimeout = (wparam.filetimeout != null) ? wparam.filetimeout.Clone() : new FileAccessTimeout();
                    if (!DAMAccess.DAMLogin(dcomprmInfo))
                    {
                        return BesErrorID.ErrorUserLoginOut;
                    }
                    
                    DAMAccess.DAMVolumeInfo damvi = new DAMAccess.DAMVolumeInfo();
                    string tmpdrive = sdrive;
                    // The three out values are copied from the volume info fields as they stand:
                    // free_size to availableSize, total_size to diskSize and max_mfree_size to
                    // freeSize.
                    DAMAccess.DAMGetVolumeInfoForSize(dcomprmInfo, tmpdrive, out damvi);
                    availableSize = damvi.free_size;
                    diskSize = damvi.total_size;
                    freeSize = damvi.max_mfree_size;
                }
                else if (sdrive.IndexOf(@"\\") != 0)
                {
                    // Any value that does not begin with two backslashes is treated as a local
                    // drive. AvailableFreeSpace is the space usable by the current user, taking
                    // disk quotas into account, while TotalFreeSpace ignores quotas.
                    DriveInfo di = new DriveInfo(sdrive);
                    availableSize = (ulong)di.AvailableFreeSpace;
                    diskSize = (ulong)di.TotalSize;
                    freeSize = (ulong)di.TotalFreeSpace;
                }
                else
                {
                    //ネットワーク共有ディスクへのログイン処理
                    if (FWrapLoginDrive(wparam, sdrive, account, password, true, false) == BesErrorID.ErrorPathInvalidAccount)
                    {
                        return BesErrorID.ErrorPathInvalidAccount;
                    }
                    // A return of 0 from the wrapper is treated as failure; freeSize is passed by
                    // ref and was set to 0 above.
                    if (BesUtil.GetDiskFreeSpaceEx(sdrive, out availableSize, out diskSize, ref freeSize) == 0)
                    {
                        return BesErrorID.ErrorGenericElse;
                    }
                }
            }
            catch
            {
                // Any exception, such as DriveInfo rejecting a drive name, is reported as
                // ErrorGenericElse.
                return BesErrorID.ErrorGenericElse;
            }

            return BesErrorID.ErrorSuccess;
        }
        #endregion

        #region DWAgentの各種XMLファイル書出処理

        /// <summary>
        /// XMLファイル生成処理
        /// </summary>
        /// <param name="xmlPath"></param>  XMLファイルパス
        /// <param name="bookData"></param>  XML情報
        /// <param name="isLocal"></param>  Local時刻かどうか
        /// <param name="writeBookmark"></param>  Bookmark書込みを行うか
        /// <param name="writeShapshot"></param>  Snapshot書込みを行うか
        /// <param name="writeUseInfo"></param>  Use Infomation書込みを行うか
        /// <param name="writeMetaChanges"></param>  Meta Changes書込みを行うか
        /// <param name="writeMergedBookmark"></param> Merged Bookmark書込みを行うか
        /// <param name="kind"></param> ContentsKind aka Displaytypeパラメータ
        /// <returns></returns>
        static BesErrorID DArcWriteXmlBookmark(
            WrapperParam wparam,
            string xmlPath,
            XMLBookmarkData bookData,
            bool isLocal,
            bool createFile,
            bool writeBookmark,
            bool writeShapshot,
            bool writeUseInfo,
            bool writeMetaChanges,
            bool writeMergedBookmark,
            bool deleteEmptyFile,
            ContentsKind kind
            )
        {
            // Forwards to the full overload with copyKind set to ContentsKind.Nothing. Note that
            // the other overload takes kind before deleteEmptyFile, so the arguments are reordered
            // here.
            return DArcWriteXmlBookmark(
                wparam,
                xmlPath,
                bookData,
                isLocal,
                createFile,
                writeBookmark,
                writeShapshot,
                writeUseInfo,
                writeMetaChanges,
                writeMergedBookmark,
                kind,
                deleteEmptyFile,
                ContentsKind.Nothing);
        }

        /// <summary>
        /// XMLファイル生成処理
        /// </summary>
        /// <param name="xmlPath"></param>  XMLファイルパス
        /// <param name="bookData"></param>  XML情報
        /// <param name="isLocal"></param>  Local時刻かどうか
        /// <param name="writeBookmark"></param>  Bookmark書込みを行うか
        /// <param name="writeShapshot"></param>  Snapshot書込みを行うか
        /// <param name="writeUseInfo"></param>  Use Infomation書込みを行うか
        /// <param name="writeMetaChanges"></param>  Meta Changes書込みを行うか
        /// <param name="writeMergedBookmark"></param> Merged Bookmark書込みを行うか
        /// <param name="kind"></param> ContentsKind aka Displaytypeパラメータ
        /// <param name="copyKind"></param> コピー中１のファイルタイプ
        /// <returns></returns>
        static BesErrorID DArcWriteXmlBookmark(
            WrapperParam wparam,
            string xmlPath,
            XMLBookmarkData bookData,
            bool isLocal,
            bool createFile,
            bool writeBookmark,
            bool writeShapshot,
            bool writeUseInfo,
            bool writeMetaChanges,
            bool writeMergedBookmark,
            ContentsKind kind,
            bool deleteEmptyFile,
            ContentsKind copyKind
            )
        {
            // Set when DataArchiver cannot be reached or reports an offline deletion. The XML is
            // still written, but a successful save then returns ErrorSuccessDelOfflineDA instead
            // of ErrorSuccess.
            bool commErr = false;
            try
            {
                // The file is rebuilt from scratch when the caller asks for it or when it does not
                // exist yet.
                if (createFile || (!File.Exists(xmlPath)))
                {
                    // With DataArchiver complete deletion, the server is told about the delete
                    // before the local file is removed and is asked to confirm it afterwards. An
                    // offline reply only sets commErr and does not stop the rewrite.
                    if ((wparam.protocol == Protocol.DataArchiver) && (wparam.deletetype == (int)DAMAccess.DAMDeletionType.Complete))
                    {
                        if (string.IsNullOrEmpty(wparam.serveraddress) ||
                            string.IsNullOrEmpty(wparam.account) ||
                            (wparam.password == null))
                        {
                            commErr = true;
                        }
                        DAMAccess.DAMLoginInfo dcomprmInfo = new DAMAccess.DAMLoginInfo();
                        dcomprmInfo.Ipaddress = wparam.serveraddress;
                        dcomprmInfo.AccountID = wparam.account;
                        dcomprmInfo.password = wparam.password;
                        dcomprmInfo.FATimeout = (wparam.filetimeout != null) ? wparam.filetimeout.Clone() : new FileAccessTimeout();
                        if ((!commErr) && (!DAMAccess.DAMLogin(dcomprmInfo)))
                        {
                            commErr = true;
                        }
                        if (!commErr)
                        {
                            List<string> delList = new List<string>();
                            delList.Add(xmlPath);
                            if (DAMAccess.DAMCompDeleteFile_Pre(dcomprmInfo, delList) == DAMAccess.DAMComError.SuccessOffline)
                            {
                                commErr = true;
                            }
                            // A failed local delete ends the method at once, before any new XML is
                            // written.
                            if (!DirFileUtil.DeleteFile(xmlPath))
                            {
                                return BesErrorID.ErrorFileDelete;
                            }
                            if (DAMAccess.DAMCompDeleteFile(dcomprmInfo) == DAMAccess.DAMComError.SuccessOffline)
                            {
                                commErr = true;
                            }
                        }
                    }
                    else if (!DirFileUtil.DeleteFile(xmlPath))
                    {
                        return BesErrorID.ErrorFileDelete;
                    }
                    // Writes an empty UTF-8 document whose only element is GENERAL. createFile is
                    // then set to true so that the section removal step below is skipped, and so
                    // that the security event list is written even when the file was only missing.
                    XmlTextWriter tw = new XmlTextWriter(xmlPath, System.Text.Encoding.UTF8);
                    tw.WriteStartDocument();
                    tw.WriteStartElement("GENERAL");
                    tw.WriteEndElement();
                    tw.WriteEndDocument();
                    tw.Close();
                    createFile = true;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(xmlPath);
                // If an existing file has a root element that is not named GENERAL, this returns
                // null.
                XmlNode generalNode = xmlDoc.SelectSingleNode("GENERAL");

                //ファイルタイプが1または5の場合、Bookmarkは再生時一覧からこれまでの処理で  loadしているためすでに入っているので、処理しない。
                if ((copyKind == ContentsKind.Bwc2Contents) || (copyKind == ContentsKind.AVContents) || (copyKind == ContentsKind.Mk3Contents)
                    || (copyKind == ContentsKind.Mk4Contents)
                    || (copyKind == ContentsKind.Bwc4Contents))
                {
                    // writeBookmark and writeUseInfo are not changed here, so for these copy kinds
                    // only bookmark and user information sections are replaced. Existing snapshot,
                    // metadata change and merged bookmark sections stay as they are, because the
                    // flags are cleared before the removal step.
                    writeShapshot = false;
                    writeMetaChanges = false;
                    writeMergedBookmark = false;
                }

                //createFileがたたない場合は、xmlをみて、何もなかったら作る、あったら削除し、作る。
                if (!createFile)
                {
                    // Each section that is about to be written is first removed from the existing
                    // file, so rewriting replaces it instead of adding a duplicate. EVENTINFO is
                    // never removed here.
                    if (writeBookmark)
                    {
                        removeNodes(generalNode, "BOOKMARK");
                    }
                    if (writeShapshot)
                    {
                        removeNodes(generalNode, "SNAPSHOT");
                    }
                    if (writeUseInfo)
                    {
                        removeNodes(generalNode, "USERINFO");
                    }
                    if (writeMetaChanges)
                    {
                        removeNodes(generalNode, "METADATA_USERCHANGES");
                    }
                    if (writeMergedBookmark)
                    {
                        removeNodes(generalNode, "MERGED_BOOKMARK");
                    }
                }
                //Bookmark情報を記入
                if (writeBookmark && bookData.bookmark != null)
                {
                    foreach (XMLBookmarkData.XMLBookmark cur in bookData.bookmark)
                    {
                        // Only UserInput events become BOOKMARK elements; the same list is scanned
                        // again below for Snapshot events.
                        if (cur.bookType == ContentsEventKind.UserInput)
                        {
                            XmlElement bmElem = xmlDoc.CreateElement("BOOKMARK");

                            addElement(xmlDoc, bmElem, "VID", cur.field5);

                            string areaField = cur.field4;
                            // AREA is cut to its first 10 characters unless kind or copyKind is
                            // Bwc2, Mk3, Bwc4 or Mk4 contents. AVContents is not in this list, so
                            // it is cut too. For example, a 14-character field4 "ABCDEFGHIJKLMN"
                            // is written as "ABCDEFGHIJ", and a value of 10 characters or fewer is
                            // left unchanged.
                            if (ContentsKind.Bwc2Contents != kind && ContentsKind.Mk3Contents != kind && ContentsKind.Bwc4Contents != kind && ContentsKind.Mk4Contents != kind && cur.field4 != null && 10 < cur.field4.Length
                                && (copyKind != ContentsKind.Bwc2Contents && copyKind != ContentsKind.Mk3Contents && copyKind != ContentsKind.Bwc4Contents && copyKind != ContentsKind.Mk4Contents))
                            {
                                areaField = cur.field4.Substring(0, 10);       //1行のみ出力に変更
                            }
                            addElement(xmlDoc, bmElem, "AREA", areaField);

                            // For copy kinds, when the selected timestamp (UTC if isLocal is
                            // false) gives a null or empty string, the local ts is used instead.
                            // Other kinds write whatever getTsString returns.
                            if ((copyKind == ContentsKind.Bwc2Contents) || (copyKind == ContentsKind.Mk3Contents) || (copyKind == ContentsKind.AVContents) || (copyKind == ContentsKind.Bwc4Contents) || (copyKind == ContentsKind.Mk4Contents))
                            {
                                string tsString = getTsString(isLocal ? cur.ts : cur.utcTs);
                                if (string.IsNullOrEmpty(tsString))
                                {
                                    tsString = getTsString(cur.ts);
                                }

                                addElement(xmlDoc, bmElem, "TS", tsString);
                            }
                            else
                            {
                                addElement(xmlDoc, bmElem, "TS", getTsString(isLocal ? cur.ts : cur.utcTs));
                            }


                            // CH is written when kind is one of the four channel-based kinds or
                            // when a channel is present. Otherwise, if copyKind is one of them,
                            // "*" is written. In every other case the CH element is left out.
                            if (ContentsKind.Mk3Contents == kind || ContentsKind.Bwc2Contents == kind ||
                                ContentsKind.Mk4Contents == kind || ContentsKind.Bwc4Contents == kind || cur.channel != null)
                            {
                                addElement(xmlDoc, bmElem, "CH", cur.channel);
                            }
                            else if (copyKind == ContentsKind.Bwc2Contents || copyKind == ContentsKind.Mk3Contents || copyKind == ContentsKind.Bwc4Contents || copyKind == ContentsKind.Mk4Contents)
                            {
                                // Reaching this branch already implies that channel is null.
                                if (cur.channel == null)
                                {
                                    addElement(xmlDoc, bmElem, "CH", "*");
                                }
                            }

                            // Because && binds tighter than ||, BID is written when kind is one of
                            // the four kinds and bookKind is Classify, or whenever bid is
                            // non-null. For example, an AV bookmark with a non-null bid still gets
                            // a BID element.
                            if ((ContentsKind.Bwc2Contents == kind || ContentsKind.Mk3Contents == kind ||
                                ContentsKind.Bwc4Contents == kind || ContentsKind.Mk4Contents == kind) && ContentsBookmarkKind.Classify == cur.bookKind || cur.bid != null)
                            {
                                addElement(xmlDoc, bmElem, "BID", cur.bid);
                            }

                            addElement(xmlDoc, bmElem, "EVENTTYPE", cur.evType);
                            addElement(xmlDoc, bmElem, "DESC", cur.desc);

                            generalNode.AppendChild(bmElem);
                        }
                    }
                }
                //Snapshot情報を記入
                if (writeShapshot && bookData.bookmark != null)
                {
                    foreach (XMLBookmarkData.XMLBookmark cur in bookData.bookmark)
                    {
                        if (cur.bookType == ContentsEventKind.Snapshot)
                        {
                            // Snapshot entries carry FRAME and MD5_Key and have no AREA or CH.
                            XmlElement bmElem = xmlDoc.CreateElement("SNAPSHOT");

                            addElement(xmlDoc, bmElem, "VID", cur.field5);
                            addElement(xmlDoc, bmElem, "TS", getTsString(isLocal ? cur.ts : cur.utcTs));
                            addElement(xmlDoc, bmElem, "FRAME", cur.frame);
                            addElement(xmlDoc, bmElem, "DESC", cur.desc);
                            addElement(xmlDoc, bmElem, "MD5_Key", cur.md5Key);

                            generalNode.AppendChild(bmElem);
                        }
                    }
                }
                //Use Information情報を記入
                if (writeUseInfo && bookData.caseFile != null)
                {
                    foreach (XMLBookmarkData.XMLCaseFile cur in bookData.caseFile)
                    {
                        // Each case file becomes one USERINFO element whose INFO_ID is the number
                        // prefixed with "CFN", so case file 123 gives INFO_ID "CFN123" with DATA
                        // holding the number itself.
                        XmlElement bmElem = xmlDoc.CreateElement("USERINFO");

                        addElement(xmlDoc, bmElem, "INFO_ID", "CFN" + cur.caseFileNum);
                        addElement(xmlDoc, bmElem, "DATA", cur.caseFileNum);

                        generalNode.AppendChild(bmElem);
                    }
                }
                if (writeUseInfo && !string.IsNullOrEmpty(bookData.forceClassifyNote))
                {
                    // The forced classify note is added as one extra USERINFO with only an
                    // INFO_ID, after any case file entries, and is removed and rewritten together
                    // with them.
                    XmlElement forceClassifyEle = xmlDoc.CreateElement("USERINFO");

                    addElement(xmlDoc, forceClassifyEle, "INFO_ID", bookData.forceClassifyNote);

                    generalNode.AppendChild(forceClassifyEle);
                }
                // Security Event
                if (createFile && bookData.xmlXMLFixedSecurityEventInfo != null)
                {
                    XmlNode sfieldElements, sfieldElement, sfieldValue;
                    XmlNode SEvent = xmlDoc.CreateNode(XmlNodeType.Element, "EVENTINFO", String.Empty);
                    XmlNode SFileList = xmlDoc.CreateNode(XmlNodeType.Element, "FileList", String.Empty);
                    for(int i=0;i<bookData.xmlXMLFixedSecurityEventInfo.Count;i++)
                    {
                        sfieldElement = xmlDoc.CreateNode(XmlNodeType.Element, "File", String.Empty);
                        {
                            sfieldElements = xmlDoc.CreateNode(XmlNodeType.Element, "F-Name", "");
                            // The string given to CreateTextNode is replaced on the next line;
                            // PrependChild on the new empty element has the same effect as
                            // appending. The same pattern is used for every child below.
                            sfieldValue = xmlDoc.CreateTextNode("F-Name");
                            sfieldValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].fileName;
                            sfieldElements.PrependChild(sfieldValue);
                            sfieldElement.AppendChild(sfieldElements);
                    
                            sfieldElements = xmlDoc.CreateNode(XmlNodeType.Element, "RecST", "");
                            sfieldValue = xmlDoc.CreateTextNode("RecST");
                            sfieldValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recST;
                            sfieldElements.PrependChild(sfieldValue);
                            sfieldElement.AppendChild(sfieldElements);
                    
                            sfieldElements = xmlDoc.CreateNode(XmlNodeType.Element, "RecET", "");
                            sfieldValue = xmlDoc.CreateTextNode("RecET");
                            sfieldValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recET;
                            sfieldElements.PrependChild(sfieldValue);
                            sfieldElement.AppendChild(sfieldElements);
                    
                            sfieldElements = xmlDoc.CreateNode(XmlNodeType.Element, "RecDR", "");
                            sfieldValue = xmlDoc.CreateTextNode("RecDR");
                            sfieldValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recDR;
                            sfieldElements.PrependChild(sfieldValue);
                            sfieldElement.AppendChild(sfieldElements);
                    
                            sfieldElements = xmlDoc.CreateNode(XmlNodeType.Element, "Hash-Key", "");
                            sfieldValue = xmlDoc.CreateTextNode("Hash-Key");
                            sfieldValue.Value = bookData.xmlXMLFixedSecurityEventInfo[i].hashKey;
                            sfieldElements.PrependChild(sfieldValue);
                            sfieldElement.AppendChild(sfieldElements);
                        }
                        SFileList.AppendChild(sfieldElement);
                    }
                    SEvent.AppendChild(SFileList);
                    generalNode.AppendChild(SEvent);
                }

                // Meta Changes情報を追記
                if (writeMetaChanges && !string.IsNullOrEmpty(bookData.metaChanges))
                {
                    XmlElement mcElem = xmlDoc.CreateElement("METADATA_USERCHANGES");
                    // InnerXml parses metaChanges as an XML fragment, so malformed text throws an
                    // XmlException, which the catch turns into ErrorFileCreate.
                    mcElem.InnerXml = bookData.metaChanges;
                    generalNode.AppendChild(mcElem);
                }

                // The structured form is built only when the raw metaChanges string is empty, so
                // at most one METADATA_USERCHANGES element is written in a call.
                if (writeMetaChanges && bookData.xmlMetaChanges.officer != null && string.IsNullOrEmpty(bookData.metaChanges))
                {
                    XmlNode elements, element, value;
                    XmlNode metadataChanges = xmlDoc.CreateNode(XmlNodeType.Element, "METADATA_USERCHANGES", String.Empty);

                    XmlNode officers = xmlDoc.CreateNode(XmlNodeType.Element, "Officers", String.Empty);
                    for (int i = 0; i < bookData.xmlMetaChanges.officer.Count; ++i)
                    {
                        element = xmlDoc.CreateNode(XmlNodeType.Element, "Officer", String.Empty);
                        XmlAttribute attr = xmlDoc.CreateAttribute("no");
                        // Officers are numbered from 1 in list order, so the third officer gets
                        // no="3".
                        attr.Value = (i + 1).ToString();
                        element.Attributes.Append(attr);
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "First", "");
                        value = xmlDoc.CreateTextNode("First");
                        value.Value = bookData.xmlMetaChanges.officer[i].first;
                        elements.PrependChild(value);
                        element.AppendChild(elements);
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "Middle", "");
                        value = xmlDoc.CreateTextNode("Middle");
                        value.Value = bookData.xmlMetaChanges.officer[i].middle;
                        elements.PrependChild(value);
                        element.AppendChild(elements);
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "Last", "");
                        value = xmlDoc.CreateTextNode("Last");
                        value.Value = bookData.xmlMetaChanges.officer[i].last;
                        elements.PrependChild(value);
                        element.AppendChild(elements);
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "O-ID", "");
                        value = xmlDoc.CreateTextNode("O-ID");
                        value.Value = bookData.xmlMetaChanges.officer[i].oid;
                        elements.PrependChild(value);
                        element.AppendChild(elements);

                        officers.AppendChild(element);
                    }
                    metadataChanges.AppendChild(officers);
                    elements = xmlDoc.CreateNode(XmlNodeType.Element, "V-ID", "");
                    value = xmlDoc.CreateTextNode("V-ID");
                    value.Value = bookData.xmlMetaChanges.field5;
                    elements.PrependChild(value);
                    metadataChanges.AppendChild(elements);

                    elements = xmlDoc.CreateNode(XmlNodeType.Element, "Area", "");
                    value = xmlDoc.CreateTextNode("Area");
                    value.Value = bookData.xmlMetaChanges.field4;
                    elements.PrependChild(value);
                    metadataChanges.AppendChild(elements);

                    elements = xmlDoc.CreateNode(XmlNodeType.Element, "UnitName", "");
                    value = xmlDoc.CreateTextNode("UnitName");
                    value.Value = bookData.xmlMetaChanges.field2;
                    elements.PrependChild(value);
                    metadataChanges.AppendChild(elements);

                    elements = xmlDoc.CreateNode(XmlNodeType.Element, "Agency", "");
                    value = xmlDoc.CreateTextNode("Agency");
                    value.Value = bookData.xmlMetaChanges.field1;
                    elements.PrependChild(value);
                    metadataChanges.AppendChild(elements);

                    // PTN is nested inside a Shift element, while the other fields sit directly
                    // under METADATA_USERCHANGES.
                    XmlNode shift = xmlDoc.CreateNode(XmlNodeType.Element, "Shift", String.Empty);
                    elements = xmlDoc.CreateNode(XmlNodeType.Element, "PTN", "");
                    value = xmlDoc.CreateTextNode("PTN");
                    value.Value = bookData.xmlMetaChanges.field3;
                    elements.PrependChild(value);
                    shift.AppendChild(elements);
                    metadataChanges.AppendChild(shift);

                    // F-Name, RecST and Hash-Key are optional and are written only when they are
                    // non-empty.
                    if (!String.IsNullOrEmpty(bookData.xmlMetaChanges.fileName))
                    {
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "F-Name", "");
                        value = xmlDoc.CreateTextNode("F-Name");
                        value.Value = bookData.xmlMetaChanges.fileName;
                        elements.PrependChild(value);
                        metadataChanges.AppendChild(elements);
                    }

                    if (!String.IsNullOrEmpty(bookData.xmlMetaChanges.recordStart))
                    {
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "RecST", "");
                        value = xmlDoc.CreateTextNode("RecST");
                        value.Value = bookData.xmlMetaChanges.recordStart;
                        elements.PrependChild(value);
                        metadataChanges.AppendChild(elements);
                    }

                    if (!String.IsNullOrEmpty(bookData.xmlMetaChanges.hashKey))
                    {
                        elements = xmlDoc.CreateNode(XmlNodeType.Element, "Hash-Key", "");
                        value = xmlDoc.CreateTextNode("Hash-Key");
                        value.Value = bookData.xmlMetaChanges.hashKey;
                        elements.PrependChild(value);
                        metadataChanges.AppendChild(elements);
                    }

                    generalNode.AppendChild(metadataChanges);
                }

                //Bookmark情報を記入
                if (writeMergedBookmark && bookData.mergedBookmark != null)
                {
                    foreach (XMLBookmarkData.XMLMergedBookmark cur in bookData.mergedBookmark)
                    {
                        XmlElement bmElem = xmlDoc.CreateElement("MERGED_BOOKMARK");
                        // The element is attached to GENERAL before its children are added; since
                        // the same node object is then filled in, the saved result matches
                        // building it first.
                        generalNode.AppendChild(bmElem);

                        addElement(xmlDoc, bmElem, "VID", cur.field5);
                        addElement(xmlDoc, bmElem, "AREA", cur.field4);
                        addElement(xmlDoc, bmElem, "TS", getTsString(isLocal ? cur.ts : cur.utcTs));
                        addElement(xmlDoc, bmElem, "EVENTTYPE", cur.evType);
                        addElement(xmlDoc, bmElem, "DESC", cur.desc);

                        // Boolean flags are written as "1" or "0", and the numeric fields are
                        // written with ToString.
                        addElement(xmlDoc, bmElem, "LINKPOSITION", cur.linkPosition ? "1" : "0");
                        addElement(xmlDoc, bmElem, "CONTENTSID", cur.entityID.ToString());
                        addElement(xmlDoc, bmElem, "SEQ", cur.seq.ToString());
                        addElement(xmlDoc, bmElem, "DELETE", cur.deleted ? "1" : "0");
                    }
                }

                // The document is saved unless deleteEmptyFile is set and GENERAL has no children.
                // In that case the file is deleted and ErrorSuccessNoNeed is returned even if
                // commErr was set.
                if (!deleteEmptyFile ||
                	0 < generalNode.ChildNodes.Count) {
                	xmlDoc.Save(xmlPath);
                } else {
                    if (deleteEmptyFile) {
                        DirFileUtil.DeleteFile(xmlPath);
                        return BesErrorID.ErrorSuccessNoNeed;
                    }
                }

                if (commErr)
                {
                    // The offline condition is reported only after the file has been saved.
                    return BesErrorID.ErrorSuccessDelOfflineDA;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, whether from deletion, parsing, XML building or saving, is logged
                // against xmlPath and reported as ErrorFileCreate.
                PermitChk.OutLog_AccessRules(xmlPath, ex);
                return BesErrorID.ErrorFileCreate;
            }
            return BesErrorID.ErrorSuccess;
        }

        #endregion

        #region Microsoft Azure BlobのデータコピーをAzureCopyライブラリで行う処理
        /// <summary>
        /// status is set to 0 on entry and jumps to 100 once the transfer call returns; no
        /// intermediate progress is reported.
        /// </summary>
        static BesErrorID MSAzCopyFile(WrapperParam wparam, string src, string dest, bool overwrite, bool move, ref bool stop, ref double status)
        {
            status = 0;
            if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(dest))
            {
                BesOutputLog.OutputError("InvalidParam:FileCopy");
                return BesErrorID.ErrorGenericParam;
            }
            // The source is checked with the source-side parameters, while every destination check
            // and delete uses CreteFromDstParam().
            if (!MSAz_FileExists(wparam, src))
            {
                BesOutputLog.OutputError("Not find src:FileCopy");
                return BesErrorID.ErrorFileStandby;
            }
            if (!overwrite && MSAz_FileExists(wparam.CreteFromDstParam(), dest))
            {
                BesOutputLog.OutputError("Exists dest file :FileCopy");
                return BesErrorID.ErrorFileCopyExists;
            }
            // The comparison ignores case and comes after the overwrite check. So with overwrite
            // false and an existing file, a copy onto itself returns ErrorFileCopyExists, and with
            // overwrite true it returns success without doing anything.
            if (string.Compare(src, dest, true) == 0)
            {
                return BesErrorID.ErrorSuccess;
            }


            string destPath = null;
            BesErrorID ret = BesErrorID.ErrorSuccess;
            bool createDest = false;
            try
            {
                // For a non-Azure destination the parent folder is created if needed, and
                // createDest records this so the finally block can remove the folder if it is
                // still empty.
                if (wparam.destprotocol != Protocol.MicrosoftAzureHttps)
                {
                    destPath = Path.GetDirectoryName(dest);
                    if (string.IsNullOrEmpty(destPath))
                    {
                        // ret is set before throwing so the catch keeps ErrorFileCreate instead of
                        // the default ErrorFileWrite.
                        ret = BesErrorID.ErrorFileCreate;
                        throw new Exception("Not dest folder :FileCopy");
                    }

                    if (!Directory.Exists(destPath))
                    {
                        Directory.CreateDirectory(destPath);
                        createDest = true;
                    }
                }
                // Any existing destination is removed first; overwrite permission was already
                // checked above.
                if (MSAz_FileExists(wparam.CreteFromDstParam(), dest))
                {
                    MSAz_FileDelete(wparam.CreteFromDstParam(), dest);
                }
                // A native move is used only when both paths have the same root, ignoring case;
                // for example "D:\a\x" and "D:\b\y" share "D:\". Otherwise the file is copied and
                // then the source is deleted.
                if (move && (string.Compare(Path.GetPathRoot(src), Path.GetPathRoot(dest), true) == 0))
                {
                    MSAz_FileMove(wparam, src, dest);
                    status = 100;
                }
                else
                {
                    MSAz_FileCopy(wparam, src, dest);
                    status = 100;
                    // For a move done as copy-and-delete, a failed source delete is raised as an
                    // exception, so the catch removes the new copy and the source stays in place.
                    if (move && !BesErrorUtl.IsSuccess(FWrapDeleteFile(wparam, src, true)))
                    {
                        throw new Exception("DeleteError:CopyFile");
                    }
                    //99600017(資料削除通知) //BESExtendServerClass.Basic.CanMoveFile (資料ファイルコピーが完了しました。src=%1 dst=%2)
                    BesOutputLog.OutputDiskEventLog(BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CanMoveFile", src, dest), true);
                }
            }
            catch (System.Exception ex)
            {
                // Access-rule logging is done only for sides that are not Azure. The partial
                // destination is then deleted, and ret becomes ErrorFileWrite unless an earlier
                // step set a more specific code.
                if (wparam.protocol != Protocol.MicrosoftAzureHttps)
                {
                    PermitChk.OutLog_AccessRules(src, ex);
                }
                if (wparam.destprotocol != Protocol.MicrosoftAzureHttps)
                {
                    PermitChk.OutLog_AccessRules(dest, null);
                }

                BesOutputLog.OutputError(ex.Message);

                if (MSAz_FileExists(wparam.CreteFromDstParam(), dest))
                {
                    FWrapDeleteFile(wparam.CreteFromDstParam(), dest, true);
                }
                if (ret == BesErrorID.ErrorSuccess)
                {
                    ret = BesErrorID.ErrorFileWrite;
                }
                //99600017(資料削除通知) //BESExtendServerClass.Basic.CannotMoveCopyFile (資料ファイル移動またはコピーが失敗しました。src=%1 dst=%2 内容:%3  補足:%4)
                BesOutputLog.OutputDiskEventLog(
                    BesOutputLog.StringList(
                        new string[] {
                            BesOutputLog.StringFormat("<RES>BESExtendServerClass.Basic.CannotMoveCopyFile", src, dest),
                            ex.Message
                        }),
                    false);
            }
            finally
            {
                // Removes the destination folder only if this call created it and it holds no
                // files; any error here is ignored.
                try
                {
                    if (wparam.destprotocol != Protocol.MicrosoftAzureHttps)
                    {
                        if (!string.IsNullOrEmpty(destPath))
                        {
                            if (createDest && Directory.Exists(destPath) && (Directory.GetFiles(destPath).Length == 0))
                            {
                                Directory.Delete(destPath);
                            }
                        }
                    }
                }
                catch
                {
                }
                // The source folder is removed whenever it holds no files, even if this call did
                // not create it. GetFiles does not count subfolders, and a non-recursive
                // Directory.Delete then throws, which is swallowed here.
                try
                {
                    if (wparam.protocol != Protocol.MicrosoftAzureHttps)
                    {
                        string srcPath = Path.GetDirectoryName(src);
                        if (!string.IsNullOrEmpty(srcPath))
                        {
                            if (Directory.Exists(srcPath) && (Directory.GetFiles(srcPath).Length == 0))
                            {
                                Directory.Delete(srcPath);
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return ret;
        }
        #endregion
    }
}
