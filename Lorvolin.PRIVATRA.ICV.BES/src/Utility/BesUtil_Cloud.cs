/*
 * Azure Blob Storage versions of BesUtil's bookmark XML, metadata and storage helpers, which work
 * on local copies held in per-call temp folders. MSAzWriteXmlBookmark creates or downloads a
 * bookmark XML file, replaces the selected sections under its GENERAL root and uploads the result,
 * or deletes the blob when nothing is left to store. The MSAzParseXmlMeta variants download one or
 * several blobs, build an XMLMetaData through parseXmlMeta, and then delete the downloads.
 * MSAz_InitAzureClient builds a client from the two path splitters, and MSAz_LoginCheck uses that
 * client to test a connection by listing blobs. The free-space checks return fixed results instead
 * of querying storage.
 */
#define DEBUG

using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.License;
using Lorvolin.PRIVATRA.ICV.Utility;

using Lorvolin.PRIVATRA.ICV.COMMON;
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.DataMovement;
using Microsoft.Azure.Storage.Blob;


namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    internal partial class BesUtil
    {
        #region -「ＡＰＩ」XMLデータの操作

        ///==========================================================================
        /// <summary>
        /// XMLデータの操作「INSTANCE」データの書き込み (Microsoft Azure用)
        /// </summary>
        /// 
        /// <param name="_wparam">[in]WRAPPER DL 内部で利用する情報</param>
        /// <param name="xmlPath">[in]ブックマークＸＭＬ保存先ファイルパス</param>
        /// <param name="bookData">[in]ブックマークＸＭＬ情報構造体</param>
        /// <param name="isLocal">[in]MK2でローカル時間を使うときtrue()</param>
        /// <param name="create">[in]trueのときはブックマークＸＭＬファイルを新規作成</param>
        /// <param name="writeBookmark">[in]trueのときはブックマークを書く</param>
        /// <param name="writeShapshot">[in]trueのときはショットマークを書く</param>
        /// <param name="writeUseInfo">[in]trueのときは捜査ファイル番号を書く</param>
        /// <param name="writeMetaChanges">[in]trueのときはメタ情報変更データを書く</param>
        /// <param name="writeMergedBookmark">[in]trueのときは分割ダウンロードのマージブックマークを書く</param>
        /// <param name="kind">[in]記録媒体種別</param>
        /// <param name="deleteEmptyFile">[in]trueのときはブックマークを持たないときファイルを削除</param>
        /// <param name="copyKind">[in]TCP高速出力利用時必須。 copyKindとは読み出し先のメディア。　詳細はXX.cs::CopyEventLogFileOfGetBookmarkデリゲイト内を参照</param>
        /// 
        private static ErrorID.BesErrorID MSAzWriteXmlBookmark(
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
            // The blob is edited as a local copy kept in this folder. An empty result stops the
            // method with ErrorFileRead before any storage call is made.
            string path = TempManager.GetUniqTempFolder(Path.Combine(AzureTempFolder.AzureTempPath, "AzureTmp"));
            if (String.IsNullOrEmpty(path))
            {
                ICV.BES.Local.BesOutputLog.OutputHTTPEventLog(String.Format("Failed to create the temporary folder. path = {0}", AzureTempFolder.AzureTempPath), false);
                return BesErrorID.ErrorFileRead;
            }
            string fullpathTempBmx = Path.Combine(path,Path.GetFileName(xmlPath));

            // Ver4.1.3.1 なぜわざわざLPへコピーして使っているのかの理由がわからないが2765で必要となるAmazon対応のためとっぱらう
            // 何故、Azure領域に作る必要があったのか？言語によってドメイン指定の出来が変わるから？⇒影響なしと判断

            string blobname;

            XmlDocument doc; 
            XmlNode node; 
            
            // Every return inside this try still runs the finally block, including the read and
            // write failures. That block either deletes the local copy or hands it to wparam.
            try
            {
                // ブックマークＸＭＬのファイルを新規作成
                if (createFile || !MSAz_FileExists(wparam, xmlPath))
                {
                    // A fresh document holds only an empty GENERAL root. createFile is then forced
                    // to true, so the node removal below is skipped and the EVENTINFO section is
                    // written, just as for an explicit create.
                    XmlTextWriter fs = new XmlTextWriter(fullpathTempBmx, Encoding.UTF8);

                    fs.WriteStartDocument();
                    fs.WriteStartElement("GENERAL"); fs.WriteEndElement();
                    fs.WriteEndDocument();

                    fs.Close();

                    createFile = true;
                }
                // AzureからXMLを持ってくる
                else if (!MSAz_GetBlob(wparam, xmlPath, fullpathTempBmx, out blobname).IsSuccess())
                {
                    // The blob exists and no new file was asked for, but the download failed. The
                    // blob name output is not used on either path.
                    return BesErrorID.ErrorFileRead;
                }

                // Ｘｍｌドキュメントの読み込みとエレメントの作成
                doc = new XmlDocument();
                doc.Load(fullpathTempBmx);

                // Every section written below is appended as a child of this GENERAL root.
                node = doc.SelectSingleNode("GENERAL");
                
                // BWC/MKを複製コピーのときはメタ情報編集系なしにする
                if ((copyKind == ContentsKind.Bwc2Contents) || (copyKind == ContentsKind.AVContents) || (copyKind == ContentsKind.Mk3Contents) || (copyKind == ContentsKind.Bwc4Contents) || (copyKind == ContentsKind.Mk4Contents))
                {
                    // For these five copy kinds, AVContents among them, snapshots, metadata
                    // changes and merged bookmarks are neither removed nor written. Any such
                    // sections already in the downloaded file therefore stay as they were.
                    writeShapshot = false;
                    writeMetaChanges = false;
                    writeMergedBookmark = false;
                }

                // 前のデータを言う場合は、その前にノード削除
                if (!createFile)
                {
                    // When an existing file is updated, each section chosen for writing is removed
                    // first, so the rewrite replaces that section instead of appending duplicates.
                    // Sections that were not chosen are kept unchanged.
                    if (writeBookmark)
                    {
                        removeNodes(node, "BOOKMARK");
                    }
                    if (writeShapshot)
                    {
                        removeNodes(node, "SNAPSHOT");
                    }
                    if (writeUseInfo)
                    {
                        removeNodes(node, "USERINFO");
                    }
                    if (writeMetaChanges)
                    {
                        removeNodes(node, "METADATA_USERCHANGES");
                    }
                    if (writeMergedBookmark)
                    {
                        removeNodes(node, "MERGED_BOOKMARK");
                    }
                }

                // ブックマークデータの書き込み
                if ((writeBookmark) && (bookData.bookmark != null))
                {
                    // Only UserInput entries become BOOKMARK elements. Snapshot entries in the
                    // same list are picked up by the next loop.
                    foreach (XMLBookmarkData.XMLBookmark bookmark in bookData.bookmark)
                    {
                        // ユーザ操作
                        if (ContentsEventKind.UserInput == bookmark.bookType)
                        {
                            XmlElement bookmarkNode = doc.CreateElement("BOOKMARK");

                            addElement(doc, bookmarkNode, "VID", bookmark.field5);
                            
                            string area = bookmark.field4;

                            // AREA is cut to 10 characters only when field4 is longer than 10 and
                            // neither kind nor copyKind is Bwc2, Mk3, Bwc4 or Mk4. For example,
                            // "ABCDEFGHIJKL" becomes "ABCDEFGHIJ", but is kept whole for those
                            // kinds. A null field4 is passed on unchanged.
                            if ((ContentsKind.Bwc2Contents != kind) && (ContentsKind.Mk3Contents != kind) &&
                                (ContentsKind.Bwc4Contents != kind) && (ContentsKind.Mk4Contents != kind) && (null != bookmark.field4 && 10 < bookmark.field4.Length
                                && copyKind != ContentsKind.Bwc2Contents && copyKind != ContentsKind.Mk3Contents && copyKind != ContentsKind.Bwc4Contents && copyKind != ContentsKind.Mk4Contents))
                            {
                                area = bookmark.field4.Substring(0, 10);
                            }
                            
                            addElement(doc, bookmarkNode, "AREA", area);

                            if ((copyKind == ContentsKind.Bwc2Contents) || (copyKind == ContentsKind.Mk3Contents) || (copyKind == ContentsKind.AVContents) || (copyKind == ContentsKind.Bwc4Contents) || copyKind == ContentsKind.Mk4Contents)
                            {
                                // For these five copy kinds, the chosen timestamp falls back to
                                // the local ts when the formatted string is empty. With isLocal
                                // true, the fallback formats the same value a second time.
                                string dts = getTsString(isLocal ? bookmark.ts : bookmark.utcTs);
                                if (string.IsNullOrEmpty(dts))
                                {
                                    dts = getTsString(bookmark.ts);
                                }
                                addElement(doc, bookmarkNode, "TS", dts);
                            }
                            // copyKindがNoneの場合は、読み込んだドライブに対して書き込みを行なう(BES3002以降)
                            else
                            {
                                // Other copy kinds, None among them, use the isLocal choice with
                                // no fallback for an empty string.
                                addElement(doc, bookmarkNode, "TS", getTsString( isLocal ? bookmark.ts : bookmark.utcTs ));
                            }
                            
                            // CH is written for Mk3, Bwc2, Mk4 and Bwc4 sources even when channel
                            // is null, and for any source whose channel is set. Failing both, a
                            // Bwc2, Mk3, Bwc4 or Mk4 copy target gets "*" as the channel. An
                            // AVContents copy gets no CH element in that case.
                            if ((ContentsKind.Mk3Contents == kind)|| (ContentsKind.Bwc2Contents == kind) ||
                                (ContentsKind.Mk4Contents == kind) || (ContentsKind.Bwc4Contents == kind) || (null != bookmark.channel))
                            {
                                addElement(doc, bookmarkNode, "CH", bookmark.channel);
                            }
                            else if ((copyKind == ContentsKind.Bwc2Contents) || (copyKind == ContentsKind.Mk3Contents)
                                || copyKind == ContentsKind.Bwc4Contents || copyKind == ContentsKind.Mk4Contents)
                            {
                                if (null == bookmark.channel)
                                {
                                    addElement(doc, bookmarkNode, "CH", "*");
                                }
                            }
                            
                            // Since && binds tighter than ||, BID is written when the source is
                            // one of the four kinds and the bookmark is Classify. It is also
                            // written whenever bid is non-null, whatever the kind.
                            if (((ContentsKind.Bwc2Contents == kind) || (ContentsKind.Mk3Contents == kind) || 
                                (ContentsKind.Bwc4Contents == kind) || (ContentsKind.Mk4Contents == kind)) && (ContentsBookmarkKind.Classify == bookmark.bookKind) || (null != bookmark.bid))
                            {
                                addElement(doc, bookmarkNode, "BID", bookmark.bid);
                            }

                            // EVENTTYPE and DESC close every BOOKMARK, giving the child order VID,
                            // AREA, TS, optional CH, optional BID, EVENTTYPE, DESC.
                            addElement(doc, bookmarkNode, "EVENTTYPE", bookmark.evType);
                            addElement(doc, bookmarkNode, "DESC", bookmark.desc);

                            // ノードを追加
                            node.AppendChild(bookmarkNode);
                        }
                    }
                }

                // スナップショットの書き込み
                if ((writeShapshot) && (bookData.bookmark != null))
                {
                    // This loop walks the same bookmark list again and takes only Snapshot
                    // entries. Their TS follows isLocal with no fallback, and no element depends
                    // on kind or copyKind.
                    foreach (XMLBookmarkData.XMLBookmark bookmark in bookData.bookmark)
                    {
                        if (ContentsEventKind.Snapshot == bookmark.bookType)
                        {
                            // スナップショットデータ
                            XmlElement bookmarkNode = doc.CreateElement("SNAPSHOT");

                            addElement(doc, bookmarkNode, "VID", bookmark.field5);
                            addElement(doc, bookmarkNode, "TS", getTsString( isLocal ? bookmark.ts : bookmark.utcTs ));
                            addElement(doc, bookmarkNode, "FRAME", bookmark.frame);
                            addElement(doc, bookmarkNode, "DESC", bookmark.desc);
                            addElement(doc, bookmarkNode, "MD5_Key", bookmark.md5Key);

                            // ノードを追加
                            node.AppendChild(bookmarkNode);
                        }
                    }
                }

                // 捜査対象ファイル番号の書き込み
                if ((writeUseInfo) && (bookData.caseFile != null))
                {
                    // Each case file becomes one USERINFO whose INFO_ID is "CFN" joined to the
                    // number and whose DATA is the bare number. For example, number 123 gives
                    // INFO_ID CFN123 and DATA 123.
                    foreach (XMLBookmarkData.XMLCaseFile caseFile in bookData.caseFile)
                    {
                        // ユーザ操作情報(捜査対象ファイル番号)
                        XmlElement userinfoNode = doc.CreateElement("USERINFO");

                        addElement(doc, userinfoNode, "INFO_ID", ("CFN" + caseFile.caseFileNum));
                        addElement(doc, userinfoNode, "DATA", caseFile.caseFileNum);

                        // ノードを追加
                        node.AppendChild(userinfoNode);
                    }
                }

                // 強制認証番号
                if((writeUseInfo) && (!string.IsNullOrEmpty(bookData.forceClassifyNote)))
                {
                    // ユーザ操作情報(捜査対象ファイル番号)
                    XmlElement userinfoNode = doc.CreateElement("USERINFO");

                    // The forced classification note is stored as a USERINFO with an INFO_ID and
                    // no DATA. USERINFO removal is shared, so rewriting user info replaces both
                    // the case-file entries and this note.
                    addElement(doc, userinfoNode, "INFO_ID", bookData.forceClassifyNote);

                    // ノードを追加
                    node.AppendChild(userinfoNode);
                }

                // 改竄防止データの書き込み
                if ((createFile) && (bookData.xmlXMLFixedSecurityEventInfo != null))
                {
                    // EVENTINFO is written only when the file is new. An update never removes or
                    // rewrites it, so the entries from the first creation remain.
                    XmlNode xmlNode, xmlNewElementNode2, xmlNode2, xmlNodeItemXMLFixedSecurityEventInfo;
                    XmlText newText;

                    xmlNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "EVENTINFO", String.Empty);

                    xmlNewElementNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "FileList", String.Empty);
                    // Each entry becomes one File element with F-Name, RecST, RecET, RecDR and
                    // Hash-Key children, in that order. All File elements sit under a single
                    // FileList inside EVENTINFO.
                    for (int i = 0; i < bookData.xmlXMLFixedSecurityEventInfo.Count; i++)
                    {
                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "File", String.Empty);

                        xmlNodeItemXMLFixedSecurityEventInfo = doc.CreateNode(System.Xml.XmlNodeType.Element, "F-Name", "");
                        // The text node starts with the element name as placeholder content, and
                        // its Value is replaced straight away. The element therefore holds only
                        // the entry's value.
                        newText = doc.CreateTextNode("F-Name");
                        newText.Value = bookData.xmlXMLFixedSecurityEventInfo[i].fileName;
                        xmlNodeItemXMLFixedSecurityEventInfo.PrependChild(newText);
                        xmlNode2.AppendChild(xmlNodeItemXMLFixedSecurityEventInfo);

                        xmlNodeItemXMLFixedSecurityEventInfo = doc.CreateNode(System.Xml.XmlNodeType.Element, "RecST", "");
                        newText = doc.CreateTextNode("RecST");
                        newText.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recST;
                        xmlNodeItemXMLFixedSecurityEventInfo.PrependChild(newText);
                        xmlNode2.AppendChild(xmlNodeItemXMLFixedSecurityEventInfo);

                        xmlNodeItemXMLFixedSecurityEventInfo = doc.CreateNode(System.Xml.XmlNodeType.Element, "RecET", "");
                        newText = doc.CreateTextNode("RecET");
                        newText.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recET;
                        xmlNodeItemXMLFixedSecurityEventInfo.PrependChild(newText);
                        xmlNode2.AppendChild(xmlNodeItemXMLFixedSecurityEventInfo);

                        xmlNodeItemXMLFixedSecurityEventInfo = doc.CreateNode(System.Xml.XmlNodeType.Element, "RecDR", "");
                        newText = doc.CreateTextNode("RecDR");
                        newText.Value = bookData.xmlXMLFixedSecurityEventInfo[i].recDR;
                        xmlNodeItemXMLFixedSecurityEventInfo.PrependChild(newText);
                        xmlNode2.AppendChild(xmlNodeItemXMLFixedSecurityEventInfo);

                        xmlNodeItemXMLFixedSecurityEventInfo = doc.CreateNode(System.Xml.XmlNodeType.Element, "Hash-Key", "");
                        newText = doc.CreateTextNode("Hash-Key");
                        newText.Value = bookData.xmlXMLFixedSecurityEventInfo[i].hashKey;
                        xmlNodeItemXMLFixedSecurityEventInfo.PrependChild(newText);
                        xmlNode2.AppendChild(xmlNodeItemXMLFixedSecurityEventInfo);

                        xmlNewElementNode2.AppendChild(xmlNode2);
                    }

                    xmlNode.AppendChild(xmlNewElementNode2);
                    node.AppendChild(xmlNode);
                }

                // メタ情報変更データの書き込み
                if ((writeMetaChanges) 
                    && (!string.IsNullOrEmpty(bookData.metaChanges)) )
                {
                    // ユーザ操作情報(メタ情報変更データ)
                    XmlElement metadataUserChangesNode = doc.CreateElement("METADATA_USERCHANGES");

                    // The metaChanges string is inserted as markup, not as escaped text, so it
                    // must parse as an XML fragment. A malformed string throws into the catch, and
                    // the method returns ErrorFileCreate without uploading anything.
                    metadataUserChangesNode.InnerXml = bookData.metaChanges;

                    // ノードを追加
                    node.AppendChild(metadataUserChangesNode);
                }

                // メタ情報変更データの書き込み
                // ※metaChangesがnullの場合のみ
                if ((writeMetaChanges) 
                        && (bookData.xmlMetaChanges.officer != null)
                        && (string.IsNullOrEmpty(bookData.metaChanges)))
                {

                    // This structured form is built only when no raw metaChanges string was given
                    // and an officer list exists. The two metadata branches therefore never both
                    // write in one call.
                    XmlAttribute xmlNewAttribute;
                    XmlNode xmlNode, xmlNewElementNode2, xmlNewElementNode, xmlNode2;
                    XmlText newText;

                    // ユーザ操作情報(メタ情報変更データ)
                    xmlNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "METADATA_USERCHANGES", String.Empty);

                    xmlNewElementNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Officers", String.Empty);

                    for (int i = 0; i < bookData.xmlMetaChanges.officer.Count; i++)
                    {
                        xmlNewElementNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Officer", String.Empty);
                        xmlNewAttribute = doc.CreateAttribute("no");
                        // Officers are numbered from 1 by list position, so the third officer gets
                        // no="3".
                        xmlNewAttribute.Value = (i + 1).ToString();
                        xmlNewElementNode2.Attributes.Append(xmlNewAttribute);

                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "First", "");
                        newText = doc.CreateTextNode("First");
                        newText.Value = bookData.xmlMetaChanges.officer[i].first;
                        xmlNode2.PrependChild(newText);
                        xmlNewElementNode2.AppendChild(xmlNode2);

                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Middle", "");
                        newText = doc.CreateTextNode("Middle");
                        newText.Value = bookData.xmlMetaChanges.officer[i].middle;
                        xmlNode2.PrependChild(newText);
                        xmlNewElementNode2.AppendChild(xmlNode2);

                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Last", "");
                        newText = doc.CreateTextNode("Last");
                        newText.Value = bookData.xmlMetaChanges.officer[i].last;
                        xmlNode2.PrependChild(newText);
                        xmlNewElementNode2.AppendChild(xmlNode2);

                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "O-ID", "");
                        newText = doc.CreateTextNode("O-ID");
                        newText.Value = bookData.xmlMetaChanges.officer[i].oid;
                        xmlNode2.PrependChild(newText);
                        xmlNewElementNode2.AppendChild(xmlNode2);

                        xmlNewElementNode.AppendChild(xmlNewElementNode2);
                    }

                    xmlNode.AppendChild(xmlNewElementNode);

                    // V-ID, Area, UnitName and Agency come from field5, field4, field2 and field1,
                    // and Shift/PTN comes from field3. These are written even when empty, whereas
                    // F-Name, RecST and Hash-Key below are skipped when empty.
                    xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "V-ID", "");
                    newText = doc.CreateTextNode("V-ID");
                    newText.Value = bookData.xmlMetaChanges.field5;
                    xmlNode2.PrependChild(newText);
                    xmlNode.AppendChild(xmlNode2);

                    xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Area", "");
                    newText = doc.CreateTextNode("Area");
                    newText.Value = bookData.xmlMetaChanges.field4;
                    xmlNode2.PrependChild(newText);
                    xmlNode.AppendChild(xmlNode2);

                    xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "UnitName", "");
                    newText = doc.CreateTextNode("UnitName");
                    newText.Value = bookData.xmlMetaChanges.field2;
                    xmlNode2.PrependChild(newText);
                    xmlNode.AppendChild(xmlNode2);

                    xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Agency", "");
                    newText = doc.CreateTextNode("Agency");
                    newText.Value = bookData.xmlMetaChanges.field1;
                    xmlNode2.PrependChild(newText);
                    xmlNode.AppendChild(xmlNode2);

                    xmlNewElementNode = doc.CreateNode(System.Xml.XmlNodeType.Element, "Shift", String.Empty);

                    xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "PTN", "");
                    newText = doc.CreateTextNode("PTN");
                    newText.Value = bookData.xmlMetaChanges.field3;
                    xmlNode2.PrependChild(newText);
                    xmlNewElementNode.AppendChild(xmlNode2);

                    xmlNode.AppendChild(xmlNewElementNode);
                    if(!string.IsNullOrEmpty(bookData.xmlMetaChanges.fileName))
                    {
                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "F-Name", "");
                        newText = doc.CreateTextNode("F-Name");
                        newText.Value = bookData.xmlMetaChanges.fileName;
                        xmlNode2.PrependChild(newText);
                        xmlNode.AppendChild(xmlNode2);
                    }

                    if(!string.IsNullOrEmpty( bookData.xmlMetaChanges.recordStart))
                    {
                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "RecST", "");
                        newText = doc.CreateTextNode("RecST");
                        newText.Value = bookData.xmlMetaChanges.recordStart;
                        xmlNode2.PrependChild(newText);
                        xmlNode.AppendChild(xmlNode2);
                    }

                    if(!string.IsNullOrEmpty(bookData.xmlMetaChanges.hashKey))
                    {
                        xmlNode2 = doc.CreateNode(System.Xml.XmlNodeType.Element, "Hash-Key", "");
                        newText = doc.CreateTextNode("Hash-Key");
                        newText.Value = bookData.xmlMetaChanges.hashKey;
                        xmlNode2.PrependChild(newText);
                        xmlNode.AppendChild(xmlNode2);
                    }
                    //ノードを追加
                    node.AppendChild(xmlNode);
                }

                // 分割ダウンロードマージブックマークの書き込み
                if ((writeMergedBookmark) && (bookData.mergedBookmark != null))
                {
                    foreach (XMLBookmarkData.XMLMergedBookmark bookmark in bookData.mergedBookmark)
                    {
                        // ブックマークデータ
                        XmlElement bookmarkNode = doc.CreateElement("MERGED_BOOKMARK");
                        // The element is attached to the root before its children are added.
                        // LINKPOSITION and DELETE turn their flags into "1" or "0", and CONTENTSID
                        // and SEQ use ToString.
                        node.AppendChild(bookmarkNode);
                        addElement(doc, bookmarkNode, "VID", bookmark.field5);
                        addElement(doc, bookmarkNode, "AREA", bookmark.field4);
                        addElement(doc, bookmarkNode, "TS", getTsString( isLocal ? bookmark.ts : bookmark.utcTs ));
                        addElement(doc, bookmarkNode, "EVENTTYPE", bookmark.evType);
                        addElement(doc, bookmarkNode, "DESC", bookmark.desc);
                        addElement(doc, bookmarkNode, "LINKPOSITION", bookmark.linkPosition ? "1" : "0");
                        addElement(doc, bookmarkNode, "CONTENTSID", bookmark.entityID.ToString());
                        addElement(doc, bookmarkNode, "SEQ", bookmark.seq.ToString());
                        addElement(doc, bookmarkNode, "DELETE", bookmark.deleted ? "1" : "0");
                    }
                }
                
                // Azureの場合エンプティファイルがあると取得に失敗する
                if (!deleteEmptyFile || 0 < node.ChildNodes.Count)
                {
                    // The file is saved and uploaded when empty files are allowed or the root has
                    // at least one child. An upload failure returns ErrorFileWrite, and the
                    // finally block still handles the local copy.
                    doc.Save(fullpathTempBmx);

                    // パスが正しければ保存する
                    if (MSAz_PutBlob(wparam, fullpathTempBmx, xmlPath).IsSuccess())
                    {
                    }
                    else
                    {
                        return BesErrorID.ErrorFileWrite;
                    }
                }
                else if (deleteEmptyFile)
                {
                    // With deleteEmptyFile set and no child sections left, the local copy is
                    // removed here. ErrorSuccessNoNeed tells the caller that nothing was stored.
                    DirFileUtil.DeleteFile(fullpathTempBmx);
                    // The blob itself goes too, as the local writer deletes its file.
                    if (MSAz_FileExists(wparam, xmlPath))
                    {
                        MSAz_FileDelete(wparam, xmlPath);
                    }
                    return BesErrorID.ErrorSuccessNoNeed;
                }
            }
            catch (Exception ex)
            {
                // アクセス権の確認とログ出力
                PermitChk.OutLog_AccessRules(fullpathTempBmx, ex);
                // Any exception raised while creating, loading, editing or saving the document is
                // logged with the access rules of the local path. It is then reported as
                // ErrorFileCreate.
                return BesErrorID.ErrorFileCreate;
            }
            finally
            {
                // With wparam.tempfileflag set, the local copy is kept and recorded in wparam,
                // replacing any earlier temporary file, which is deleted first. Without the flag,
                // the copy is deleted. Delete failures are ignored, so they cannot replace the
                // method's return value.
                if (!string.IsNullOrEmpty(fullpathTempBmx) && File.Exists(fullpathTempBmx))
                {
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
                        // From here on wparam holds this file. The next call with the flag set
                        // deletes it before recording its own copy.
                        wparam.SetTemporary(true, fullpathTempBmx);
                    }
                    else
                    {
                        try
                        {
                            File.Delete(fullpathTempBmx);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            
            // Reached only after a successful upload. The empty-file and failure paths have
            // already returned.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// 
        /// xmlファイルのパスから
        /// そのフォルダー配下のファイルを調べて、
        /// ブックマーク・ショット・ファイル情報・改竄防止データ
        /// を解析してXMLメタ構造体を作成する
        /// 
        /// つまりはstructureBME20で読める形式にして
        /// くどいがMasterXMLのHashKey1部以下すべてを取得する
        /// </summary>
        /// <param name="_wparam">BESのプロトコル構造体</param>
        /// <param name="xmlPath">[i] 読み込むXMLファイルのパス</param>
        /// <param name="kind">[i] ファイル形式</param>
        /// <param name="data">[o] 解析結果をXMLMeta関数に収めた構造体</param>
        /// <returns>ErrorIDにあるような関数の実行結果</returns>
        private static ICV.BES.ErrorID.BesErrorID MSAzParseXmlMeta(
            WrapperParam wparam,
            string[] xmlPath,
            ContentsKind kind,
            string account,
            string password,
            bool isLocal,
            out XMLMetaData data
            )
        {

            // data is set before any check, so every early failure leaves the caller with an empty
            // XMLMetaData rather than null.
            data = new XMLMetaData();

            ICV.BES.ErrorID.BesErrorID err = ICV.BES.ErrorID.BesErrorID.ErrorSuccess;
            string[] fullpath;
            string path = TempManager.GetUniqTempFolder(Path.Combine(AzureTempFolder.AzureTempPath, "AzureTmp"));
            if (String.IsNullOrEmpty(path))
            {
                ICV.BES.Local.BesOutputLog.OutputHTTPEventLog(String.Format("Failed to create the temporary folder. path = {0}", AzureTempFolder.AzureTempPath), false);
                return BesErrorID.ErrorFileRead;
            }
            // 複数ファイルダウンロード
            // ダウンしたファイルのパス群のpathが戻される
            if (!MSAz_GetBlobList(wparam, path, xmlPath, out fullpath).IsSuccess())
            {
                // The blobs named in xmlPath are downloaded into the one temp folder, and fullpath
                // receives their local paths. A failed download returns here, before any parsing.
                return BesErrorID.ErrorFileRead;
            }

            try
            {
                // The parser opens all downloaded files together, and ConvertToMeta20 merges them
                // into one XML string. That string is then loaded and read by parseXmlMeta.
                ICV.COMMON.ICV_XML_Parser apiXml = new ICV.COMMON.ICV_XML_Parser();

                apiXml.Open(fullpath);

                string _retXml;

                // BWC の FWへ変わったせいで Meta1.0はMeta2.0へ変わった。EAP上で表記されるようにするにはどうしたら良いのか
                if (!apiXml.ConvertToMeta20(out _retXml))
                {
                    // Mark3's format か？
                    return ICV.BES.ErrorID.BesErrorID.ErrorGeneric;
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(_retXml);

                    err = (parseXmlMeta(doc, isLocal, out data));
                    return err;

                }
            }
            catch
            {
                // Any exception from opening, converting or parsing becomes ErrorGeneric. The
                // finally block still runs over the downloaded files.
                return BesErrorID.ErrorGeneric;
            }
            finally
            {
                // データ読み込むためにDLしたファイルがあるなら削除する
                if(fullpath != null && fullpath.Length > 0)
                {
                    // Each downloaded file is deleted in turn, and null or missing entries are
                    // skipped. Delete errors are swallowed, so one locked file does not stop the
                    // others from being removed.
                    for(int i = 0; i < fullpath.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(fullpath[i]) && File.Exists(fullpath[i]))
                        {
                            try
                            {
                                File.Delete(fullpath[i]);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// xmlファイルのパスから
        /// そのフォルダー配下のファイルを調べて、
        /// ブックマーク・ショット・ファイル情報・改竄防止データ
        /// を解析してXMLメタ構造体を作成する
        /// 
        /// つまりはstructureBME20で読める形式にして
        /// くどいがMasterXMLのHashKey1部以下すべてを取得する
        /// </summary>
        /// <param name="_wparam">BESのプロトコル構造体</param>
        /// <param name="xmlPath">[i] 読み込むXMLファイルのパス</param>
        /// <param name="kind">[i] ファイル形式</param>
        /// <param name="data">[o] 解析結果をXMLMeta関数に収めた構造体</param>
        /// <returns>ErrorIDにあるような関数の実行結果</returns>
        private static ICV.BES.ErrorID.BesErrorID MSAzParseXmlMeta(
            WrapperParam wparam,
            string xmlPath,
            string account, string password,
            bool isLocal,
            out XMLMetaData data
            )
        {
            // data starts as an empty XMLMetaData, so early returns never leave it null.
            data = new XMLMetaData();

            ICV.BES.ErrorID.BesErrorID err = ICV.BES.ErrorID.BesErrorID.ErrorSuccess;

            string path = TempManager.GetUniqTempFolder(Path.Combine(AzureTempFolder.AzureTempPath, "AzureTmp"));
            if (String.IsNullOrEmpty(path))
            {
                ICV.BES.Local.BesOutputLog.OutputHTTPEventLog(String.Format("Failed to create the temporary folder. path = {0}", AzureTempFolder.AzureTempPath), false);
                return BesErrorID.ErrorFileRead;
            }

            // The local copy uses the same naming as the writer: only the file name of xmlPath,
            // placed inside the new temp folder.
            string fullpath = Path.Combine(path,Path.GetFileName(xmlPath));

            // Ver4.1.3.1 なぜわざわざLPへコピーして使っているのかの理由がわからないが2765で必要となるAmazon対応のためとっぱらう
            // 何故、Azure領域に作る必要があったのか？言語によってドメイン指定の出来が変わるから⇒影響なしと判断
            string blobname;

            // A failed download returns ErrorFileRead before parsing. Unlike the array overload,
            // the downloaded file is loaded as is, with no ConvertToMeta20 step.
            if (!MSAz_GetBlob(wparam, xmlPath, fullpath, out blobname).IsSuccess())
            {
                return BesErrorID.ErrorFileRead;
            }

            try
            {
                // 対象となるBmX(なければC2P)を開いてパースを行う

                XmlDocument doc = new XmlDocument();
                doc.Load(fullpath);

                // The result of parseXmlMeta is returned directly. The finally block deletes the
                // download first.
                err = (parseXmlMeta(doc, isLocal, out data));
                return err;
            }
            catch
            {
                return err;
            }
            finally
            {
                // データ読み込むためにDLしたファイルがあるなら削除する
                if (!string.IsNullOrEmpty(fullpath) && File.Exists(fullpath))
                {
                    try
                    {
                        // A delete failure is ignored, so the parse result still reaches the
                        // caller.
                        File.Delete(fullpath);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same download, load, parse and delete steps as the single-path
        /// MSAzParseXmlMeta. It returns the same ErrorFileRead codes for temp-folder and download
        /// failures.
        /// </summary>
        private static ICV.BES.ErrorID.BesErrorID MSAzParseXmlMetaFromBEC(
            WrapperParam wparam,
            string xmlPath,
            string account, string password,
            bool isLocal,
            out XMLMetaData data
            )
        {
            data = new XMLMetaData();

            ICV.BES.ErrorID.BesErrorID err = ICV.BES.ErrorID.BesErrorID.ErrorSuccess;

            string path = TempManager.GetUniqTempFolder(Path.Combine(AzureTempFolder.AzureTempPath, "AzureTmp"));
            if (String.IsNullOrEmpty(path))
            {
                ICV.BES.Local.BesOutputLog.OutputHTTPEventLog(String.Format("Failed to create the temporary folder. path = {0}", AzureTempFolder.AzureTempPath), false);
                return BesErrorID.ErrorFileRead;
            }

            string fullpath = Path.Combine(path, Path.GetFileName(xmlPath));
            // _/Ver4.1.3.1 なぜわざわざLPへコピーして使っているのかの理由がわからないが2765で必要となるAmazon対応のためとっぱらう
            // 何故、Azure領域に作る必要があったのか？言語によってドメイン指定の出来が変わるから⇒影響なしと判断
            string blobname;

            if (!MSAz_GetBlob(wparam, xmlPath, fullpath, out blobname).IsSuccess())
            {
                return BesErrorID.ErrorFileRead;
            }

            try
            {
                // 対象となるBmX(なければC2P)を開いてパースを行う

                XmlDocument doc = new XmlDocument();
                // The local copy is parsed directly by parseXmlMeta, with no conversion step.
                doc.Load(fullpath);

                err = (parseXmlMeta(doc, isLocal, out data));

                return err;
            }
            catch
            {
                return err;
            }
            finally
            {
                // データ読み込むためにDLしたファイルがあるなら削除する
                if (!string.IsNullOrEmpty(fullpath) && File.Exists(fullpath))
                {
                    try
                    {
                        // The downloaded copy is removed whether parsing succeeded or failed, and
                        // delete errors are ignored.
                        File.Delete(fullpath);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #region -ドライブ操作関連
        //////////////////////////////////////////////////////

        /// <summary>
        /// ドライブの空き容量を取得する(Microsoft Azureストレージ用）
        /// ストレージの空きを計算せずに決まった値を返す
        /// Azureや/Googleを使う都合上 上限ストレージがない
        /// </summary>
        /// <param name="copyFolder">[in] ExtractStorage用フォルダ名</param>
        /// <param name="drive">[in] ドライブ文字</param>
        /// <param name="account">[in] アカウント名</param>
        /// <param name="password">[in] パスワード</param>
        /// <param name="free">[out] 空き容量</param>
        /// <returns>成功時は0 [ErrorID.cs]参照</returns>
        /// 

        protected static ICV.BES.ErrorID.BesErrorID MSAzGetFreeSpaceDrive(
            WrapperParam wparam,
            string copyFolder,
            String drivePath,
            string account,
            string password,
            out Int64 free)
        {
            // Casting the first operand makes the whole product 64-bit: 10 × 1024^4 =
            // 10,995,116,277,760 bytes (10 TiB), which would not fit in Int32 constants. free is
            // assigned before the argument check, so it holds this value even when
            // ErrorGenericParam is returned.
            free = (Int64)10 * 1024 * 1024 * 1024 * 1024; /*byte.*/ //Azure Blob Storageサイズ無制限系なので 適当な値を入れている Google Store用には使っていない(BES3980)

            // Only copyFolder and drivePath are checked for being empty. Nothing is queried on the
            // storage side.
            if (string.IsNullOrEmpty(copyFolder) || string.IsNullOrEmpty(drivePath))
            {
                ICV.BES.Local.BesOutputLog.OutputError("InvalidParam:CheckFreeSpaceDrive");
                return ICV.BES.ErrorID.BesErrorID.ErrorGenericParam;
            }
            
            return ICV.BES.ErrorID.BesErrorID.ErrorSuccess;
        }
        //////////////////////////////////////////////////////
        /// <summary>
        /// サーバ上のフリー容量を対象ファイル群のサイズを元に判断してチェックする
        /// （Microsoft Azureストレージ用）
        /// </summary>
        /// <param name="srcFile">[in] コピー対象ファイル</param>
        /// <param name="dstPath">[in] 出力先パス</param>
        /// <param name="account">[in] アカウント</param>
        /// <param name="password">[in] パスワード</param>
        /// <returns>成功時は0 [ErrorID.cs]参照</returns>
        private static ICV.BES.ErrorID.BesErrorID MSAzCheckAvailableSpace(
            WrapperParam wparam,
            string srcFile,
            string dstPath,
            string account,
            string password)
        {
            // ストレージサイズはごまかしているので必ず成功するようにする
            return ICV.BES.ErrorID.BesErrorID.ErrorSuccess;
        }
        #endregion

    

        #region - AzureClient



        /// <summary>
        /// コンテンツのパスから
        /// コンテナ名とコンテナ内のパスを取得する
        /// 
        /// 先頭の「\」を取り除いた後の
        /// 最初の塊をコンテナ名とし
        /// その後ろをコンテンツのパスとする
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="containername"></param>
        /// <param name="contentspath"></param>
        /// <returns></returns>
        public static bool MSAz_SplitContainerName(ref string filepath, out string containername, out string contentspath)
        {
            // Example: "\box\dir\a.xml" gives container "box" and content path "dir\a.xml". "box\"
            // gives container "box" and an empty content path, and "box" alone becomes the
            // container. filepath is read but never changed.
            bool ret = true;
            containername = "";
            contentspath = "";
            if (string.IsNullOrEmpty(filepath))
            {
                return false;
            }
            try
            {
                string trimmedPath = filepath;
                // Every leading backslash is stripped, so "\\box" and "\box" give the same result.
                // A path made only of backslashes becomes empty, which yields an empty container
                // name while still returning true.
                while (trimmedPath.Length > 0 && trimmedPath[0] == '\\')
                {
                    trimmedPath = trimmedPath.Remove(0, 1);
                }
                int i = trimmedPath.IndexOf('\\');
                if (i > 0 && i < trimmedPath.Length)
                {
                    containername = trimmedPath.Substring(0, i);
                    // The container name and its separating backslash are removed from the front.
                    // For "box\dir\a.xml", Remove(0, 4) leaves "dir\a.xml".
                    contentspath = (trimmedPath.Length > containername.Length + 1) ? trimmedPath.Remove(0, containername.Length + 1) : "";
                }
                else
                {
                    containername = trimmedPath;
                    contentspath = "";
                }
            }
            catch
            {
                // Any exception turns into a false return. Null or empty input has already
                // returned false above.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// コンテンツの中に「/」を見つけたら
        /// そこから後を削除して
        /// 一番後ろの/を消して
        /// 最後の/を消して最後の塊をコンテナ名として
        /// その左をストレージ名とする
        /// 
        /// </summary>
        /// <param name="containerpath"></param>
        /// <param name="baseUrl"></param>
        /// <param name="containername"></param>
        /// <returns></returns>
        public static bool MSAz_SplitContainerPath(ref string containerpath, out string baseUrl, out string containername)
        {
            bool ret = true;
            baseUrl = "";
            containername = "";
            if (string.IsNullOrEmpty(containerpath))
            {
                return false;
            }
            try
            {
                string trimmedPath = containerpath;

                // 後ろがスラッシュに成っていたらコンテナ名を切る
                int len = trimmedPath.Length;
                for (int i = len - 1; i >= 0; i--)
                {
                    if (!trimmedPath.EndsWith("/"))
                    {
                        break;
                    }
                    trimmedPath = trimmedPath.Remove(trimmedPath.Length - 1, 1);
                }

                    len = trimmedPath.Length;
                    for (int i = len - 2; i >= 0; i--)
                    {
                        if (trimmedPath[i] == '/')
                        {
                            containername = trimmedPath.Substring(i + 1, len - i - 1);
                            // A slash at index 0, as in "/box", sets the container to "box" and
                            // leaves baseUrl empty.
                            if (i < 1)
                            {
                                break;
                            }
                            baseUrl = trimmedPath.Substring(0, i);
                            break;
                        }
                    }
                    // 指定されたURLは第２階層
                    if (string.IsNullOrEmpty(containername))
                    {
                        // With no '/' at all, as in "host", the container stays empty and the
                        // whole trimmed string becomes baseUrl.
                        baseUrl = trimmedPath;
                    }

            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// MicrosoftAzure用のClientを取得する
        /// (サイトコンテナの文字列操作を行う)
        /// </summary>
        /// <param name="_wparam"></param>
        /// <param name="filepath"></param>
        /// <param name="contentfilepath"></param>
        /// <returns></returns>
        public static AzureClientForUSGovCloud MSAz_InitAzureClient(WrapperParam wparam, ref string filepath, out string contentspath)
        {
            string containername = "";
            string baseUrl = "";
            string wparamServeradress = wparam.serveraddress;
            contentspath = "";

            // A null wparam or an empty filepath returns null, and so does a failure of either
            // split below. MSAz_LoginCheck treats a null client as a failed login.
            if (null == wparam || string.IsNullOrEmpty(filepath))
            {
                return null;
            }
            // ストレージ名とコンテンツのパスに分割
            if (!MSAz_SplitContainerName(ref filepath, out containername, out contentspath))
            {
                // When this split succeeds, only contentspath is kept. The container name found in
                // the first path segment is overwritten by the next split.
                return null;
            }
            // サーバ名の後ろにスラッシュが打ってあれば後で消去して 
            // 後ろから二つの塊をブロック名と分割
            // それ以外をストレージ名と分割
            if (!MSAz_SplitContainerPath(ref wparamServeradress, out baseUrl, out containername))
            {
                return null;
            }

            // クライント作成
            if (GetUseDMLib())
            {
                // GetUseDMLib selects the Data Movement client. Returning it as
                // AzureClientForUSGovCloud requires AzureDataMovementClient to be assignable to
                // that type.
                AzureDataMovementClient client = new AzureDataMovementClient(containername, wparam.account, StringConvert.DecodingString(wparam.password, BesEnviroment.PassKey), baseUrl, wparam.filetimeout != null ? wparam.filetimeout.writetimeout : 0, wparam.filetimeout != null ? wparam.filetimeout.readtimeout : 0, wparam.filetimeout != null ? wparam.filetimeout.writeretry : 0, wparam.filetimeout != null ? wparam.filetimeout.readretry : 0, AzureHTTPProtocol.HTTPS);

                return client;
            }
            else
            {
                // Both clients receive the same container, account, base URL and HTTPS setting,
                // plus the password decoded by StringConvert.DecodingString with
                // BesEnviroment.PassKey. Each write/read timeout and retry count is taken from
                // wparam.filetimeout, or set to 0 when filetimeout is null.
                AzureClientForUSGovCloud client = new AzureClientForUSGovCloud(containername, wparam.account, StringConvert.DecodingString(wparam.password, BesEnviroment.PassKey), baseUrl, wparam.filetimeout != null ? wparam.filetimeout.writetimeout : 0, wparam.filetimeout != null ? wparam.filetimeout.readtimeout : 0, wparam.filetimeout != null ? wparam.filetimeout.writeretry : 0, wparam.filetimeout != null ? wparam.filetimeout.readretry : 0, AzureHTTPProtocol.HTTPS);

                return client;
            }
        }
        /// <summary>
        /// Azure時にログインのテストをする
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="wparam"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool MSAz_LoginCheck(WrapperParam wparam, string path)
        {
            try
            {
                // Only MicrosoftAzureHttps is handled here. Any other protocol, a null client, or
                // any exception returns false.
                switch (wparam.protocol)
                {
                    case Protocol.MicrosoftAzureHttps:
                        {
                            string pathcontents;

                            var azClient = MSAz_InitAzureClient(wparam, ref path, out pathcontents);

                            if (azClient == null)
                            {
                                return false;
                            }

                            List<BlobInfo> listBlobInfo;

                            // コンテナ内リストを作る
                            // コンテナ接続
                            bool ret = (azClient.ListBlobs(pathcontents, out listBlobInfo) == 0);

                            if (!ret)
                            {
                                return ret;
                            }
                            break;
                        }
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
            // Reached only after a successful listing in the Azure case.
            return true;
        }
        #endregion
    }
}
