/*
 * Reads a bookmark XML blob from Azure storage into an XMLBookmarkData object and can write a
 * normalized copy back to the same blob. MSAzParseXmlBookmark downloads the blob with MSAz_GetBlob
 * into a unique temp file and loads it. It then walks the BOOKMARK, SNAPSHOT, USERINFO,
 * METADATA_USERCHANGES, MERGED_BOOKMARK and EVENTINFO elements in that order, passing most text
 * through ConvertStringForContents in place. Two pieces of state are shared across these passes:
 * the rewriteNeeded flag and the removeNodes list. They are only acted on at the end, just before
 * the optional save and MSAzWriteXmlBookmark upload. The finally block decides, based on
 * wparam.tempfileflag, whether the downloaded file is deleted or kept on wparam. The shorter
 * MSAzWriteXmlBookmark overload forwards to a longer one with ContentsKind.Nothing.
 */
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.ServiceProcess;
using System.Xml;
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Blob;
using Microsoft.Azure.Storage.DataMovement;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        /// <summary>
        /// Downloads the bookmark XML blob at xmlPath to a unique temp folder, fills data from it
        /// and, when overwrite is set and something was changed or removed, saves the file and
        /// uploads it back to the same blob path. Returns ErrorFileRead if the temp folder or the
        /// download fails and ErrorFileWrite if the upload fails. An exception while parsing or
        /// saving is logged in the catch block, which stops the parse at that point, and the method
        /// returns ErrorFileRead.
        /// </summary>
        private static BesErrorID MSAzParseXmlBookmark(
          WrapperParam wparam,
          string xmlPath,
          string account,
          string password,
          bool isLocal,
          string timeZone,
          string timeDiff,
          string tsFormat,
          bool overwrite,
          bool removeSameClassify,
          out XMLBookmarkData data,
          bool isBEC)
        {
            // This variable is reassigned at the start of every BOOKMARK and SNAPSHOT node. The
            // duplicate check lambda captures the variable, so it always compares the bookmark
            // currently being built.
            XMLBookmarkData.XMLBookmark xmlBookmark = new XMLBookmarkData.XMLBookmark();
            // The out parameter is assigned before any early return, so callers always get an
            // object. Its lists are created only after the download succeeds, so on an early
            // ErrorFileRead they keep their defaults.
            data = new XMLBookmarkData();
            XmlDocument xmlDocument = new XmlDocument();
            // With a null resolver, Load does not fetch external DTDs or entities that the
            // downloaded XML might reference.
            xmlDocument.XmlResolver = null;
            // The folder is created under AzureTempPath\AzureTmp. A null or empty result means it
            // could not be made, and the method stops before touching the blob.
            string tempFolder = TempManager.GetUniqTempFolder(Path.Combine(AzureTempFolder.AzureTempPath, "AzureTmp"));
            if (string.IsNullOrEmpty(tempFolder))
            {
                BesOutputLog.OutputHTTPEventLog(
                    string.Format("Failed to create the temporary folder. path = {0}", AzureTempFolder.AzureTempPath),
                    false);
                return BesErrorID.ErrorFileRead;
            }
            // The local copy keeps the blob's file name. For example, an xmlPath of
            // "dir/sub/book.xml" becomes tempFolder\book.xml, because GetFileName also splits on
            // forward slashes.
            string filename = Path.Combine(tempFolder, Path.GetFileName(xmlPath));
            try
            {
                string uriString;
                // This return happens inside try, so the finally block still runs and deletes or
                // keeps any file already written at filename.
                if (!BesErrorUtl.IsSuccess(MSAz_GetBlob(wparam, xmlPath, filename, out uriString, null)))
                    return BesErrorID.ErrorFileRead;
                // Whitespace is kept while loading, so ChildNodes also contains whitespace text
                // nodes. These pass through the loops below but match none of the element names.
                xmlDocument.PreserveWhitespace = true;
                xmlDocument.Load(filename);
                // The time is converted only when the stored times are not local and a zone or an
                // offset is supplied. With isLocal false, timeZone empty and timeDiff non-empty,
                // this is true. With isLocal true, it is false whatever the other two hold.
                bool convertToLocal = !isLocal && (!string.IsNullOrEmpty(timeZone) || !string.IsNullOrEmpty(timeDiff));
                data.bookmark = new List<XMLBookmarkData.XMLBookmark>();
                data.caseFile = new List<XMLBookmarkData.XMLCaseFile>();
                data.mergedBookmark = new List<XMLBookmarkData.XMLMergedBookmark>();
                bool rewriteNeeded = false;
                // Nodes are queued instead of removed at once, because GetElementsByTagName
                // returns a live list and removing during the foreach would shift the enumeration.
                // They are removed only if the file is actually rewritten.
                List<XmlNode> removeNodes = new List<XmlNode>();
                // BOOKMARK elements are read before SNAPSHOT elements. As a result, data.bookmark
                // holds all user bookmarks first and then all snapshots, each group in document
                // order.
                foreach (XmlNode bookmarkNode in xmlDocument.GetElementsByTagName("BOOKMARK"))
                {
                    xmlBookmark = new XMLBookmarkData.XMLBookmark();
                    // UserInput marks entries from BOOKMARK elements. Entries from SNAPSHOT
                    // elements get Snapshot instead, and both kinds share the same list.
                    xmlBookmark.bookType = ContentsEventKind.UserInput;
                    foreach (XmlNode childNode in bookmarkNode.ChildNodes)
                    {
                        bool changed;
                        // The converted text is written back into the document itself, so it is
                        // what gets saved if the file is rewritten. Any change sets rewriteNeeded.
                        childNode.InnerText = BesUtil.ConvertStringForContents(childNode.InnerText, out changed);
                        rewriteNeeded = rewriteNeeded | changed;
                        // Names are matched case-sensitively and unknown children are ignored. If
                        // a child name appears twice, the later value overwrites the earlier one.
                        if (childNode.Name == "DESC")
                            xmlBookmark.desc = childNode.InnerText;
                        else if (childNode.Name == "VID")
                            xmlBookmark.field5 = childNode.InnerText;
                        else if (childNode.Name == "AREA")
                            xmlBookmark.field4 = childNode.InnerText;
                        else if (childNode.Name == "TS")
                        {
                            // A fresh format info with an MM-dd-yyyy short date pattern is built
                            // for each TS node and passed to both converters below.
                            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
                            dateTimeFormatInfo.ShortDatePattern = "MM-dd-yyyy";
                            // When converting, ts receives the local time and utcTs the stored
                            // time reformatted with tsFormat. Otherwise ts receives the
                            // reformatted stored time and utcTs stays null, so a non-null utcTs
                            // shows that ts was converted.
                            xmlBookmark.ts = convertToLocal ? BesUtil.ConvertToLocalTime(childNode.InnerText, timeZone, timeDiff, dateTimeFormatInfo, tsFormat) : BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat);
                            xmlBookmark.utcTs = convertToLocal ? BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat) : null;
                        }
                        else if (childNode.Name == "FRAME")
                            xmlBookmark.frame = childNode.InnerText;
                        else if (childNode.Name == "CH")
                            xmlBookmark.channel = childNode.InnerText;
                        else if (childNode.Name == "BID")
                            xmlBookmark.bid = childNode.InnerText;
                        else if (childNode.Name == "EVENTTYPE")
                        {
                            // An empty EVENTTYPE is stored as null. This means evType is either
                            // null or non-empty text.
                            if (string.IsNullOrEmpty(childNode.InnerText))
                                xmlBookmark.evType = null;
                            else
                                xmlBookmark.evType = childNode.InnerText;
                        }
                        else if (childNode.Name == "MD5_Key")
                            xmlBookmark.md5Key = childNode.InnerText;
                    }
                    // When removeSameClassify is set, a Classify bookmark whose event type matches
                    // one already kept is dropped. The match trims both values and ignores case.
                    // Its node is queued for removal and rewriteNeeded is set so the rewrite happens. Only
                    // the first bookmark of each event type is kept.
                    if (removeSameClassify && ContentsBookmarkKind.Classify == xmlBookmark.bookKind && data.bookmark.Exists(bm =>
                    {
                        // The new bookmark is compared only with Classify entries already kept in
                        // data.bookmark. Bookmarks of other kinds never cause a drop.
                        if (ContentsBookmarkKind.Classify == bm.bookKind)
                            return string.Equals(xmlBookmark.evType.Trim(), bm.evType.Trim(), StringComparison.OrdinalIgnoreCase);
                        return false;
                    }))
                    {
                        rewriteNeeded = true;
                        // The dropped bookmark is not added to data, so callers never see it even
                        // when overwrite is false.
                        removeNodes.Add(bookmarkNode);
                    }
                    else
                        data.bookmark.Add(xmlBookmark);
                }
                // Snapshots read MSEC but not CH or BID. Every SNAPSHOT is added without a
                // duplicate check.
                foreach (XmlNode snapshotNode in xmlDocument.GetElementsByTagName("SNAPSHOT"))
                {
                    xmlBookmark = new XMLBookmarkData.XMLBookmark();
                    xmlBookmark.bookType = ContentsEventKind.Snapshot;
                    foreach (XmlNode childNode in snapshotNode.ChildNodes)
                    {
                        bool changed;
                        childNode.InnerText = BesUtil.ConvertStringForContents(childNode.InnerText, out changed);
                        rewriteNeeded = rewriteNeeded | changed;
                        if (childNode.Name == "DESC")
                            xmlBookmark.desc = childNode.InnerText;
                        else if (childNode.Name == "VID")
                            xmlBookmark.field5 = childNode.InnerText;
                        else if (childNode.Name == "AREA")
                            xmlBookmark.field4 = childNode.InnerText;
                        else if (childNode.Name == "TS")
                        {
                            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
                            dateTimeFormatInfo.ShortDatePattern = "MM-dd-yyyy";
                            xmlBookmark.ts = convertToLocal ? BesUtil.ConvertToLocalTime(childNode.InnerText, timeZone, timeDiff, dateTimeFormatInfo, tsFormat) : BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat);
                            xmlBookmark.utcTs = convertToLocal ? BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat) : null;
                        }
                        else if (childNode.Name == "FRAME")
                            xmlBookmark.frame = childNode.InnerText;
                        else if (childNode.Name == "MSEC")
                        {
                            xmlBookmark.msec = childNode.InnerText;
                        }
                        else if (childNode.Name == "EVENTTYPE")
                        {
                            // Like the BOOKMARK branch, this stores an empty event type as null,
                            // so both kinds follow the same evType rule.
                            xmlBookmark.evType = childNode.InnerText;
                            if (string.IsNullOrEmpty(xmlBookmark.evType))
                                xmlBookmark.evType = null;
                        }
                        else if (childNode.Name == "MD5_Key")
                            xmlBookmark.md5Key = childNode.InnerText;
                    }
                    data.bookmark.Add(xmlBookmark);
                }
                // Every USERINFO child is converted first, so INFO_ID is tested on the converted
                // text.
                foreach (XmlNode userInfoNode in xmlDocument.GetElementsByTagName("USERINFO"))
                {
                    foreach (XmlNode childNode1 in userInfoNode.ChildNodes)
                    {
                        bool changed;
                        childNode1.InnerText = BesUtil.ConvertStringForContents(childNode1.InnerText, out changed);
                        rewriteNeeded = rewriteNeeded | changed;
                        // An INFO_ID whose text begins with CFN marks the DATA children of the
                        // same USERINFO as case file numbers.
                        if (childNode1.Name == "INFO_ID" && childNode1.InnerText != null && childNode1.InnerText.IndexOf("CFN") == 0)
                        {
                            // The inner loop walks all children of this USERINFO, so DATA nodes
                            // before and after the INFO_ID are both collected.
                            foreach (XmlNode childNode2 in userInfoNode.ChildNodes)
                            {
                                if (childNode2.Name == "DATA")
                                {
                                    bool changed2;
                                    childNode2.InnerText = BesUtil.ConvertStringForContents(childNode2.InnerText, out changed2);
                                    rewriteNeeded = rewriteNeeded | changed2;
                                    // Blank or whitespace-only DATA is skipped. Kept values are
                                    // stored trimmed.
                                    if (childNode2.InnerText != null && !string.IsNullOrEmpty(childNode2.InnerText.Trim()))
                                    {
                                        XMLBookmarkData.XMLCaseFile xmlCaseFile = new XMLBookmarkData.XMLCaseFile();
                                        xmlCaseFile.caseFileNum = childNode2.InnerText.Trim();
                                        // Case file numbers are deduplicated across all USERINFO
                                        // elements, ignoring case. For example, "cf-01" followed
                                        // by "CF-01 " keeps only the first entry, "cf-01".
                                        bool alreadyAdded = false;
                                        using (List<XMLBookmarkData.XMLCaseFile>.Enumerator enumerator = data.caseFile.GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (string.Compare(enumerator.Current.caseFileNum, xmlCaseFile.caseFileNum, true) == 0)
                                                {
                                                    alreadyAdded = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (!alreadyAdded)
                                            data.caseFile.Add(xmlCaseFile);
                                    }
                                }
                            }
                        }
                        // forceClassifyNote is set only by an exact, case-sensitive match. Nothing
                        // in this method clears it once it is set.
                        if (childNode1.Name == "INFO_ID" && childNode1.InnerText != null && "WCAMEXISTS" == childNode1.InnerText)
                            data.forceClassifyNote = "WCAMEXISTS";
                    }
                }
                // Only the first METADATA_USERCHANGES element is read. metaChanges keeps its raw
                // inner XML, and xmlMetaChanges keeps the fields parsed from it.
                var xmlNode = xmlDocument.GetElementsByTagName("METADATA_USERCHANGES");
                if (xmlNode != null && xmlNode.Count > 0)
                {
                    data.metaChanges = xmlNode[0].InnerXml;
                    data.xmlMetaChanges = new XMLBookmarkData.XMLMetaChanges();
                    foreach (XmlNode childNode1 in xmlNode[0].ChildNodes)
                    {
                        if (childNode1.Name.Equals("Officers"))
                        {
                            // The officer list is created when an Officers element is found. A
                            // second Officers element would replace the list built from the first.
                            data.xmlMetaChanges.officer = new List<ContentsAddInfo.ContentsOfcrSet>();
                            foreach (XmlNode officerNode in childNode1.ChildNodes)
                            {
                                if (officerNode.Name.Equals("Officer"))
                                {
                                    ContentsAddInfo.ContentsOfcrSet contentsOfcrSet = new ContentsAddInfo.ContentsOfcrSet();
                                    bool hasOfficerField = false;
                                    foreach (XmlNode childNode2 in officerNode.ChildNodes)
                                    {
                                        if (childNode2.Name.Equals("First"))
                                        {
                                            contentsOfcrSet.first = childNode2.InnerText;
                                            hasOfficerField = true;
                                        }
                                        else if (childNode2.Name.Equals("Middle"))
                                        {
                                            contentsOfcrSet.middle = childNode2.InnerText;
                                            hasOfficerField = true;
                                        }
                                        else if (childNode2.Name.Equals("Last"))
                                        {
                                            contentsOfcrSet.last = childNode2.InnerText;
                                            hasOfficerField = true;
                                        }
                                        else if (childNode2.Name.Equals("O-ID"))
                                        {
                                            contentsOfcrSet.oid = childNode2.InnerText;
                                            hasOfficerField = true;
                                        }
                                    }
                                    // An Officer element with none of First, Middle, Last or O-ID
                                    // is skipped. Empty Officer elements therefore add nothing.
                                    if (hasOfficerField)
                                        data.xmlMetaChanges.officer.Add(contentsOfcrSet);
                                }
                            }
                        }
                        else if (childNode1.Name.Equals("V-ID"))
                            data.xmlMetaChanges.field5 = childNode1.InnerText;
                        else if (childNode1.Name.Equals("Area"))
                            data.xmlMetaChanges.field4 = childNode1.InnerText;
                        else if (childNode1.Name.Equals("UnitName"))
                            data.xmlMetaChanges.field2 = childNode1.InnerText;
                        else if (childNode1.Name.Equals("Agency"))
                            data.xmlMetaChanges.field1 = childNode1.InnerText;
                        else if (childNode1.Name.Equals("Shift"))
                        {
                            // Only the PTN children of Shift are read. If several PTN children
                            // exist, the last one wins.
                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                            {
                                if (childNode2.Name.Equals("PTN"))
                                    data.xmlMetaChanges.field3 = childNode2.InnerText;
                            }
                        }
                        else if (childNode1.Name.Equals("F-Name"))
                            data.xmlMetaChanges.fileName = childNode1.InnerText;
                        else if (childNode1.Name.Equals("RecST"))
                            data.xmlMetaChanges.recordStart = childNode1.InnerText;
                    }
                }
                foreach (XmlNode mergedNode in xmlDocument.GetElementsByTagName("MERGED_BOOKMARK"))
                {
                    // Any MERGED_BOOKMARK forces a rewrite. Each one is copied into
                    // data.mergedBookmark and its node is queued for removal, so merged entries
                    // are moved out of the file when overwrite is set. The changed result below is
                    // not added to rewriteNeeded because rewriteNeeded is already true.
                    rewriteNeeded = true;
                    XMLBookmarkData.XMLMergedBookmark xmlMergedBookmark = new XMLBookmarkData.XMLMergedBookmark();
                    xmlMergedBookmark.bookType = ContentsEventKind.UserInput;
                    foreach (XmlNode childNode in mergedNode.ChildNodes)
                    {
                        bool changed;
                        childNode.InnerText = BesUtil.ConvertStringForContents(childNode.InnerText, out changed);
                        // Unlike the other passes, merged bookmarks also read LINKPOSITION,
                        // CONTENTSID, SEQ and DELETE into typed fields.
                        if (childNode.Name == "DESC")
                            xmlMergedBookmark.desc = childNode.InnerText;
                        else if (childNode.Name == "VID")
                            xmlMergedBookmark.field5 = childNode.InnerText;
                        else if (childNode.Name == "AREA")
                            xmlMergedBookmark.field4 = childNode.InnerText;
                        else if (childNode.Name == "TS")
                        {
                            DateTimeFormatInfo dateTimeFormatInfo = new DateTimeFormatInfo();
                            dateTimeFormatInfo.ShortDatePattern = "MM-dd-yyyy";
                            xmlMergedBookmark.ts = convertToLocal ? BesUtil.ConvertToLocalTime(childNode.InnerText, timeZone, timeDiff, dateTimeFormatInfo, tsFormat) : BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat);
                            xmlMergedBookmark.utcTs = convertToLocal ? BesUtil.ConvertDateTimeFormat(childNode.InnerText, dateTimeFormatInfo, tsFormat) : null;
                        }
                        else if (childNode.Name == "FRAME")
                            xmlMergedBookmark.frame = childNode.InnerText;
                        else if (childNode.Name == "EVENTTYPE")
                        {
                            if (string.IsNullOrEmpty(childNode.InnerText))
                                xmlMergedBookmark.evType = null;
                            else
                                xmlMergedBookmark.evType = childNode.InnerText;
                        }
                        else if (childNode.Name == "MD5_Key")
                            xmlMergedBookmark.md5Key = childNode.InnerText;
                        else if (childNode.Name == "LINKPOSITION")
                            xmlMergedBookmark.linkPosition = "0" != childNode.InnerText;
                        else if (childNode.Name == "CONTENTSID")
                            xmlMergedBookmark.entityID = int.Parse(childNode.InnerText);
                        else if (childNode.Name == "SEQ")
                            xmlMergedBookmark.seq = int.Parse(childNode.InnerText);
                        else if (childNode.Name == "DELETE")
                            xmlMergedBookmark.deleted = "0" != childNode.InnerText;
                    }
                    data.mergedBookmark.Add(xmlMergedBookmark);
                    removeNodes.Add(mergedNode);
                }
                // Only the first EVENTINFO element is read. From it, File entries under FileList
                // are taken.
                var eventInfo = xmlDocument.GetElementsByTagName("EVENTINFO");
                if (eventInfo != null && 0 < eventInfo.Count)
                {
                    XMLBookmarkData.XMLFixedSecurityEventInfo eventData = new XMLBookmarkData.XMLFixedSecurityEventInfo();
                    data.xmlXMLFixedSecurityEventInfo = new List<XMLBookmarkData.XMLFixedSecurityEventInfo>();
                    foreach (XmlNode childNode1 in eventInfo[0].ChildNodes)
                    {
                        if (childNode1.Name.Equals("FileList"))
                        {
                            foreach (XmlNode childNode2 in childNode1.ChildNodes)
                            {
                                if (childNode2.Name.Equals("File"))
                                {
                                    foreach (XmlNode childNode3 in childNode2.ChildNodes)
                                    {
                                        if (childNode3.Name.Equals("F-Name"))
                                            eventData.fileName = childNode3.InnerText;
                                        else if (childNode3.Name.Equals("RecST"))
                                            eventData.recST = childNode3.InnerText;
                                        else if (childNode3.Name.Equals("RecET"))
                                            eventData.recET = childNode3.InnerText;
                                        else if (childNode3.Name.Equals("RecDR"))
                                            eventData.recDR = childNode3.InnerText;
                                        else if (childNode3.Name.Equals("Hash-Key"))
                                            eventData.hashKey = childNode3.InnerText;
                                    }
                                    data.xmlXMLFixedSecurityEventInfo.Add(eventData);
                                }
                            }
                        }
                    }
                }
                // The file is rewritten only when rewriteNeeded shows that text was converted, a Classify
                // bookmark was dropped or merged bookmarks were found, and the caller also asked
                // for overwrite. Otherwise the blob is left as it was, even if entries were
                // dropped from data.
                if (rewriteNeeded & overwrite)
                {
                    // Queued nodes are removed only here, after every enumeration of the live
                    // lists has finished, and only when the file is about to be saved.
                    for (int index = 0; index < removeNodes.Count; ++index)
                        removeNodes[index].ParentNode.RemoveChild(removeNodes[index]);
                    // Switching off whitespace preservation before saving lets Save apply its own
                    // formatting to the written file.
                    xmlDocument.PreserveWhitespace = false;
                    xmlDocument.Save(filename);
                    // The saved file is uploaded to the same blob path it was read from. On
                    // failure, the temp file is still handled by the finally block.
                    if (!BesErrorUtl.IsSuccess(MSAz_PutBlob(wparam, filename, xmlPath)))
                        return BesErrorID.ErrorFileWrite;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the local file path. data may already be partly
                // filled when this happens.
                PermitChk.OutLog_AccessRules(filename, ex);
                return BesErrorID.ErrorFileRead;
            }
            finally
            {
                // The finally block runs on every exit from the try, including the early return
                // after a failed download and the ErrorFileWrite return.
                if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
                {
                    // When tempfileflag is set, the downloaded copy is kept instead of deleted.
                    // The file previously recorded in wparam.tempfilename is removed first,
                    // ignoring errors, and filename is then passed to SetTemporary.
                    if (wparam.tempfileflag)
                    {
                        if (!string.IsNullOrEmpty(wparam.tempfilename) && File.Exists(wparam.tempfilename))
                        {
                            try
                            {
                                File.Delete(wparam.tempfilename);
                            }
                            catch
                            {
                            }
                        }
                        wparam.SetTemporary(true, filename);
                    }
                    else
                    {
                        try
                        {
                            // Without tempfileflag, the local copy is deleted and any error from
                            // the delete is ignored.
                            File.Delete(filename);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // Success is also returned when overwrite is false or nothing needed rewriting. In
            // that case the blob is left untouched.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// This overload takes the same arguments as the longer MSAzWriteXmlBookmark overload
        /// without the final kind. It forwards every argument and passes ContentsKind.Nothing for
        /// that last parameter.
        /// </summary>
        private static BesErrorID MSAzWriteXmlBookmark(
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
          bool deleteEmptyFile)
        {
            return BesUtil.MSAzWriteXmlBookmark(wparam, xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, ContentsKind.Nothing);
        }
    }
}
