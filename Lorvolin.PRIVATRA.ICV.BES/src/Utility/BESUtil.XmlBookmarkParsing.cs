/*
 * Reads a bookmark XML file into an XMLBookmarkData and can rewrite that file afterwards; the
 * WriteXmlBookmark overloads fill in default arguments and pass through to fuller overloads.
 * ParseXmlBookmark unlocks the file's drive through LoginDrive unless isBEC is set, loads the
 * document with whitespace kept, and finds the earliest PreST and latest RecET across every File
 * entry. It then maps BOOKMARK, SNAPSHOT, USERINFO, METADATA_USERCHANGES, MERGED_BOOKMARK and
 * EVENTINFO elements into data, passing most values through ConvertStringForContents and writing
 * the result back into the loaded document. Nodes to drop are queued in removeList, and the shared
 * hasSameClassify flag, together with overwrite, decides whether they are removed and the document
 * is saved over the source file. Any exception after the drive step is reported as ErrorFileRead.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Xml;
using System.Globalization;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.DirectoryServices.AccountManagement;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using ContentsOfcrSet = Lorvolin.PRIVATRA.ICV.BES.Base.ContentsAddInfo.ContentsOfcrSet;
using System.Web;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Utilityクラスの汎用メソッド定義
    /// </summary>
    partial class BesUtil
    {
        // ############################################################
        #region メソッド

        /// <summary>
        /// ブックマークXMLファイルのパース処理
        /// </summary>
        /// <param name="xmlPath">xmlPath</param>
        /// <param name="data">data</param>
        /// <param name="account">account</param>
        /// <param name="password">password</param>
        /// <param name="isLocal">isLocal</param>
        /// <param name="timeZone">timeZone</param>
        /// <param name="timeDiff">timeDiff</param>
        /// <param name="tsFormat">ブックマークのタイムスタップ</param>
        /// <param name="overwrite">上書きするかどうか</param>
        /// <param name="removeSameClassify">分類ブックマークを重複して記録しないかどうか</param>
        /// <returns></returns>
        private static BesErrorID ParseXmlBookmark(string xmlPath, string account, string password, bool isLocal,
            string timeZone, string timeDiff, string tsFormat, bool overwrite, bool removeSameClassify, out XMLBookmarkData data, bool isBEC, out DateTime? aPreST, out DateTime? aRecET)
        {
            // This one variable is reused by the BOOKMARK and SNAPSHOT loops, and each element
            // gets a new instance, so no values carry over from one element to the next.
            XMLBookmarkData.XMLBookmark xmlBookmark;
            // Out parameters must be assigned before any return, including the early return after
            // LoginDrive fails. For that reason they are set first, as data is just below.
            aPreST = null;
            aRecET = null;

            // 変数initialize
            data = new XMLBookmarkData();

            // With isBEC set, the file is read without unlocking its drive. Otherwise a failed
            // LoginDrive is returned as is, with data empty and both times null.
            if (!isBEC)
            {
                // USBメモリが挿入されている場合は、リムーバル割保護解除の後にUSBメモリの保護解除
                BesErrorID rev = LoginDrive(Path.GetDirectoryName(xmlPath), account, password, true, false);
                if (!BesErrorUtl.IsSuccess(rev))
                {
                    return rev;
                }
            }

            // XMLファイル読み込みインスタンス生成
            XmlDocument xml = new XmlDocument();

            // 指定されたXMLファイルを読み込み①
            try
            {
                // パースでSpaceが消されているため事前に設定で改行わらないように設定する
                xml.PreserveWhitespace = true;

                // Because PreserveWhitespace is true, the ChildNodes loops below also meet
                // whitespace text nodes. No name branch matches them, so they only go through the
                // conversion call.
                xml.Load(xmlPath);

                // This gets a new instance for each case-file number kept from USERINFO DATA.
                XMLBookmarkData.XMLCaseFile file;

                // ローカル以外で時差指定がある場合は時刻補正する
                bool isTimeCorrect = !isLocal && (!string.IsNullOrEmpty(timeZone) || !string.IsNullOrEmpty(timeDiff));
                DateTime? SecEventStart = null;
                DateTime? SecEventEnd = null;

                // This pass scans File entries under every EVENTINFO element. The later EVENTINFO
                // pass reads only the first one.
                foreach (XmlNode node in xml.GetElementsByTagName("EVENTINFO"))
                {
                    XmlNode cFileNode = node.SelectSingleNode("FileList");
                    if (cFileNode != null)
                    {
                        XmlNodeList xmlFileNode = cFileNode.SelectNodes("File");
                        if (xmlFileNode != null)
                        {
                            foreach (XmlNode fileNode in xmlFileNode)
                            {
                                // 撮影開始時間と終了時間を取得し、取得したら現在の情報と比較
                                DateTime? aPreSTemp = ICV_XML_Parser.GetValueDateTime(fileNode, "PreST",
                                                                "yyyy-MM-dd,HH:mm:ss");
                                // A lifted comparison with a null operand is false, so the
                                // explicit null test is what lets the first parsed value seed the
                                // minimum. Example: PreST values 10:00 then 09:30 leave 09:30.
                                if ((aPreSTemp != null) && (SecEventStart == null || SecEventStart > aPreSTemp))
                                {
                                    SecEventStart = aPreSTemp;
                                }
                                // These are the raw file times, never time-corrected. Example:
                                // RecET values 10:20 then 10:50 leave 10:50, the latest.
                                DateTime? aRecETemp = ICV_XML_Parser.GetValueDateTime(fileNode, "RecET",
                                                                "yyyy-MM-dd,HH:mm:ss");
                                if ((aRecETemp != null) && (SecEventEnd == null || SecEventEnd < aRecETemp))
                                {
                                    SecEventEnd = aRecETemp;
                                }
                            }
                        }
                    }
                }
                // Both stay null when no File has a PreST or RecET that parses in the
                // yyyy-MM-dd,HH:mm:ss pattern. They keep these values even if a later step throws
                // and ErrorFileRead is returned.
                aPreST = SecEventStart;
                aRecET = SecEventEnd;

                // Bookmark
                data.bookmark = new List<XMLBookmarkData.XMLBookmark>();
                // Casefile
                data.caseFile = new List<XMLBookmarkData.XMLCaseFile>();
                // MERGED_BOOKMARK
                data.mergedBookmark = new List<XMLBookmarkData.XMLMergedBookmark>();

                // This flag collects every reason to rewrite the file: a duplicate classify
                // bookmark, a conversion that reports its out flag, or any MERGED_BOOKMARK
                // element. It only acts when overwrite is also true.
                bool hasSameClassify = false;
                // GetElementsByTagName returns a live list, so nodes are queued here and removed
                // only after all loops end. Removing them during iteration would shift the list
                // being walked.
                List<XmlNode> removeList = new List<XmlNode>();

                // <BOOKMARK>～</BOOKMARK>
                foreach (XmlNode node in xml.GetElementsByTagName("BOOKMARK"))
                {
                    // The bookType default is UserInput. Any field whose child element is absent
                    // stays at the value a new XMLBookmark has.
                    xmlBookmark = new XMLBookmarkData.XMLBookmark();

                    // 特に指定がない場合はUSERINPUTで設定
                    xmlBookmark.bookType = ContentsEventKind.UserInput;

                    // ブックマーク項目を淡々とdata.bookmarkに格納して行く
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // 規定のフォーマットに変換
                        bool overRangeCovert;
                        // Assigning InnerText back changes the loaded document itself, so a later
                        // Save writes the converted text. Setting InnerText replaces any child
                        // elements with one text node.
                        subNode.InnerText = ConvertStringForContents(subNode.InnerText, out overRangeCovert);
                        hasSameClassify |= overRangeCovert;

                        // フォーマットに変換して格納
                        if (subNode.Name == "DESC")   // 文字列
                        {
                            xmlBookmark.desc = subNode.InnerText;
                        }
                        else if (subNode.Name == "VID")
                        {
                            xmlBookmark.field5 = subNode.InnerText;
                        }
                        else if (subNode.Name == "AREA")
                        {
                            xmlBookmark.field4 = subNode.InnerText;
                        }
                        else if (subNode.Name == "TS")  // TS(TimeStamp)をパース
                        {
                            DateTimeFormatInfo fi = new DateTimeFormatInfo();
                            fi.ShortDatePattern = "MM-dd-yyyy";

                            // 時刻補正をする場合
                            xmlBookmark.ts = isTimeCorrect
                                ? ConvertToLocalTime(subNode.InnerText, timeZone,timeDiff, fi, tsFormat)
                                : ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat);
                            
                            xmlBookmark.utcTs = isTimeCorrect
                                ? ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat)
                                : null;
                        }
                        else if (subNode.Name == "FRAME")
                        {
                            xmlBookmark.frame = subNode.InnerText;
                        }
                        else if (subNode.Name == "CH")
                        {
                            xmlBookmark.channel = subNode.InnerText;
                        }
                        else if (subNode.Name == "BID")
                        {
                            xmlBookmark.bid = subNode.InnerText;
                        }
                        else if (subNode.Name == "EVENTTYPE")
                        {
                            // The check runs on the converted text, and an empty EVENTTYPE is
                            // stored as null rather than as an empty string.
                            if (string.IsNullOrEmpty(subNode.InnerText))
                            {
                                // [2015/04/28]FEConst.CONTENTSCODE.NoValue→null:空文字列問題対応
                                xmlBookmark.evType = null;
                            }
                            else
                            {
                                xmlBookmark.evType = subNode.InnerText;
                            }
                        }
                        else if (subNode.Name == "MD5_Key")
                        {
                            xmlBookmark.md5Key = subNode.InnerText;
                        }
                    }

                    // Only a classify bookmark is checked. It is compared with bookmarks already
                    // kept, so the first occurrence wins. Example: evTypes " A " then "a" match
                    // after Trim under OrdinalIgnoreCase, so the second is skipped.
                    if (removeSameClassify && ContentsBookmarkKind.Classify == xmlBookmark.bookKind)
                    {
                        if (data.bookmark.Exists((bm) =>
                        {
                            return ContentsBookmarkKind.Classify == bm.bookKind 
                                && xmlBookmark.evType.Trim().Equals(bm.evType.Trim(), StringComparison.OrdinalIgnoreCase);
                        }))
                        {
                            // 同じ分類ブックマークは記録しない
                            hasSameClassify = true;
                            removeList.Add(node);
                            // Skipping the Add keeps the duplicate out of data.bookmark, while its
                            // node waits in removeList for the rewrite.
                            continue;
                        }
                    }

                    // BOOKMARK entries are all added before any SNAPSHOT entry, so in
                    // data.bookmark every user bookmark precedes every snapshot.
                    data.bookmark.Add(xmlBookmark);
                }

                // <SNAPSHOT>～</SNAPSHOT>
                foreach (XmlNode node in xml.GetElementsByTagName("SNAPSHOT"))
                {
                    // Snapshots have their own tags: MSEC is read here but CH and BID are not.
                    // They are never checked for duplicates or queued for removal.
                    xmlBookmark = new XMLBookmarkData.XMLBookmark();

                    // スナップショット固定でブックマーク管理に格納
                    xmlBookmark.bookType = ContentsEventKind.Snapshot;

                    // ブックマーク項目を淡々とdata.bookmarkに格納して行く
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // 規定のフォーマットに変換
                        bool overRangeCovert;
                        subNode.InnerText = ConvertStringForContents(subNode.InnerText, out overRangeCovert);
                        hasSameClassify |= overRangeCovert;

                        // フォーマットに変換して格納
                        if (subNode.Name == "DESC")   // 文字列
                        {
                            xmlBookmark.desc = subNode.InnerText;
                        }
                        else if (subNode.Name == "VID")
                        {
                            xmlBookmark.field5 = subNode.InnerText;
                        }
                        else if (subNode.Name == "AREA")
                        {
                            xmlBookmark.field4 = subNode.InnerText;
                        }
                        else if (subNode.Name == "TS")  // TS(TimeStamp)をパース
                        {
                            DateTimeFormatInfo fi = new DateTimeFormatInfo();
                            fi.ShortDatePattern = "MM-dd-yyyy";
                            
                            // 時刻補正をする場合
                            xmlBookmark.ts = isTimeCorrect 
                                ? ConvertToLocalTime(subNode.InnerText, timeZone, timeDiff, fi, tsFormat)
                                : ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat);
                            xmlBookmark.utcTs = isTimeCorrect
                                ? ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat)
                                : null;
                        }
                        else if (subNode.Name == "FRAME")
                        {
                            xmlBookmark.frame = subNode.InnerText;
                        }
                        else if (subNode.Name == "MSEC")
                        {
                            xmlBookmark.msec = subNode.InnerText;
                        }
                        else if (subNode.Name == "EVENTTYPE")
                        {
                            // The same empty-to-null rule as in BOOKMARK applies, written as
                            // assign then reset.
                            xmlBookmark.evType = subNode.InnerText;
                            if (string.IsNullOrEmpty(xmlBookmark.evType))
                            {
                                // [2015/04/28]FEConst.CONTENTSCODE.NoValue→null:空文字列問題対応
                                xmlBookmark.evType = null;
                            }
                        }
                        else if (subNode.Name == "MD5_Key")
                        {
                            xmlBookmark.md5Key = subNode.InnerText;
                        }
                    }
                    data.bookmark.Add(xmlBookmark);
                }

                // USERINFO
                // <INFO_ID>CFN...</INFO_ID> があれば条件付きで値を抜き出す
                foreach (XmlNode node in xml.GetElementsByTagName("USERINFO"))
                {
                    // Every child of USERINFO is converted and written back, whether or not it is
                    // used afterwards.
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // 規定のフォーマットに変換
                        bool overRangeCovert;
                        subNode.InnerText = ConvertStringForContents(subNode.InnerText, out overRangeCovert);
                        hasSameClassify |= overRangeCovert;

                        // INFO_ID 内の要素を特定
                        if (subNode.Name == "INFO_ID"
                            && subNode.InnerText != null
                            && subNode.InnerText.IndexOf("CFN") == 0)
                        {
                            // 同 USERINFO 要素内のDATA値を取得
                            foreach (XmlNode subNode2 in node.ChildNodes)
                            {
                                // DATA 内の要素を特定
                                if (subNode2.Name == "DATA")
                                {
                                    // The DATA text is converted again here before it is read, and
                                    // its out flag is merged into hasSameClassify like the others.
                                    subNode2.InnerText = ConvertStringForContents(subNode2.InnerText, out overRangeCovert);
                                    hasSameClassify |= overRangeCovert;
                                    
                                    if (subNode2.InnerText != null
                                        && !string.IsNullOrEmpty(subNode2.InnerText.Trim()))
                                    {
                                        // 取得値をローカル変数に格納
                                        file = new XMLBookmarkData.XMLCaseFile();
                                        file.caseFileNum = subNode2.InnerText.Trim();

                                        // 重複チェック
                                        bool bIsDupl = false;
                                        // The duplicate test ignores case (string.Compare with
                                        // ignoreCase true). Example: "ab12" then "AB12" keeps only
                                        // the first, trimmed.
                                        foreach (XMLBookmarkData.XMLCaseFile temp in data.caseFile)
                                        {
                                            if (string.Compare(temp.caseFileNum, file.caseFileNum, true) == 0)
                                            {
                                                bIsDupl = true;
                                                break;
                                            }
                                        }

                                        // 重複していなければリストに追加
                                        if (!bIsDupl)
                                        {
                                            data.caseFile.Add(file);
                                        }
                                    }
                                }
                            }
                        }
                        // This is an exact, case-sensitive match on the converted INFO_ID text.
                        // Any such USERINFO sets the note.
                        if (subNode.Name == "INFO_ID"
                            && subNode.InnerText != null
                            && "WCAMEXISTS" == subNode.InnerText)
                        {
                            data.forceClassifyNote = "WCAMEXISTS";
                        }
                    }
                }

                // METADATA_USERCHANGES
                XmlNodeList userNode = xml.GetElementsByTagName("METADATA_USERCHANGES");
                // Only the first METADATA_USERCHANGES element is read. Its InnerXml is kept
                // verbatim, and unlike the bookmark values, its child values are not passed
                // through ConvertStringForContents.
                if (userNode != null && 0 < userNode.Count)
                {
                    data.metaChanges = userNode[0].InnerXml;
                    data.xmlMetaChanges = new XMLBookmarkData.XMLMetaChanges();
                    foreach (XmlNode subNode in userNode[0].ChildNodes)
                    {
                        if (subNode.Name.Equals("Officers"))
                        {
                            // The list is recreated for each Officers element, so when there are
                            // several, the last one replaces the earlier ones.
                            data.xmlMetaChanges.officer = new List<ContentsOfcrSet>();
                            foreach (XmlNode OfficerNode in subNode.ChildNodes)
                            {
                                if (OfficerNode.Name.Equals("Officer"))
                                {
                                    ContentsOfcrSet ofcrtemp = new ContentsOfcrSet();
                                    bool isAdd = false;
                                    foreach (XmlNode cldNode in OfficerNode.ChildNodes)
                                    {
                                        if (cldNode.Name.Equals("First"))
                                        {
                                            ofcrtemp.first = cldNode.InnerText;
                                            isAdd = true;
                                        }
                                        else if (cldNode.Name.Equals("Middle"))
                                        {
                                            ofcrtemp.middle = cldNode.InnerText;
                                            isAdd = true;
                                        }
                                        else if (cldNode.Name.Equals("Last"))
                                        {
                                            ofcrtemp.last = cldNode.InnerText;
                                            isAdd = true;
                                        }
                                        else if (cldNode.Name.Equals("O-ID"))
                                        {
                                            ofcrtemp.oid = cldNode.InnerText;
                                            isAdd = true;
                                        }
                                    }
                                    // An Officer element is added only if it has at least one
                                    // First, Middle, Last or O-ID child. An empty Officer is
                                    // dropped.
                                    if (isAdd)
                                    {
                                        data.xmlMetaChanges.officer.Add(ofcrtemp);
                                    }
                                }
                            }
                        }
                        else if (subNode.Name.Equals("V-ID"))
                        {
                            data.xmlMetaChanges.field5 = subNode.InnerText;

                        }
                        else if (subNode.Name.Equals("Area"))
                        {
                            data.xmlMetaChanges.field4 = subNode.InnerText;

                        }
                        else if (subNode.Name.Equals("UnitName"))
                        {
                            data.xmlMetaChanges.field2 = subNode.InnerText;

                        }
                        else if (subNode.Name.Equals("Agency"))
                        {
                            data.xmlMetaChanges.field1 = subNode.InnerText;

                        }
                        else if (subNode.Name.Equals("Shift"))
                        {
                            // field3 takes the PTN text. If several PTN children exist, the last
                            // one read wins.
                            foreach (XmlNode subShift in subNode.ChildNodes)
                            {
                                if (subShift.Name.Equals("PTN"))
                                {
                                    data.xmlMetaChanges.field3 = subShift.InnerText;
                                }
                            }
                        }
                        else if (subNode.Name.Equals("F-Name"))
                        {
                            data.xmlMetaChanges.fileName = subNode.InnerText;
                        }
                        else if (subNode.Name.Equals("RecST"))
                        {
                            // RecST is kept as the raw string here, not parsed or time-corrected.
                            data.xmlMetaChanges.recordStart = subNode.InnerText;
                        }
                        else if (subNode.Name.Equals("Hash-Key"))
                        {
                            data.xmlMetaChanges.hashKey = subNode.InnerText;
                        }
                    }
                }

                foreach (XmlNode node in xml.GetElementsByTagName("MERGED_BOOKMARK"))
                {
                    // Any MERGED_BOOKMARK forces the rewrite flag. With overwrite set, all these
                    // nodes are then stripped from the file while their data stays in
                    // data.mergedBookmark.
                    hasSameClassify = true;

                    XMLBookmarkData.XMLMergedBookmark xmlMergedBookmark;
                    xmlMergedBookmark = new XMLBookmarkData.XMLMergedBookmark();
                    xmlMergedBookmark.bookType = ContentsEventKind.UserInput;

                    // ブックマーク項目を淡々とdata.mergedBookmarkに格納して行く
                    foreach (XmlNode subNode in node.ChildNodes)
                    {
                        // 規定のフォーマットに変換
                        bool overRangeCovert;
                        // The conversion result is written back, but its out flag is ignored here
                        // because hasSameClassify was already set just above.
                        subNode.InnerText = ConvertStringForContents(subNode.InnerText, out overRangeCovert);

                        // フォーマットに変換して格納
                        if (subNode.Name == "DESC")   // 文字列
                        {
                            xmlMergedBookmark.desc = subNode.InnerText;
                        }
                        else if (subNode.Name == "VID")
                        {
                            xmlMergedBookmark.field5 = subNode.InnerText;
                        }
                        else if (subNode.Name == "AREA")
                        {
                            xmlMergedBookmark.field4 = subNode.InnerText;
                        }
                        else if (subNode.Name == "TS")  // TS(TimeStamp)をパース
                        {
                            DateTimeFormatInfo fi = new DateTimeFormatInfo();
                            fi.ShortDatePattern = "MM-dd-yyyy";

                            // 時刻補正をする場合
                            xmlMergedBookmark.ts = isTimeCorrect
                                ? ConvertToLocalTime(subNode.InnerText, timeZone, timeDiff, fi, tsFormat)
                                : ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat);

                            xmlMergedBookmark.utcTs = isTimeCorrect
                                ? ConvertDateTimeFormat(subNode.InnerText, fi, tsFormat)
                                : null;
                        }
                        else if (subNode.Name == "FRAME")
                        {
                            xmlMergedBookmark.frame = subNode.InnerText;
                        }
                        else if (subNode.Name == "EVENTTYPE")
                        {
                            if (string.IsNullOrEmpty(subNode.InnerText))
                            {
                                xmlMergedBookmark.evType = null;
                            }
                            else
                            {
                                xmlMergedBookmark.evType = subNode.InnerText;
                            }
                        }
                        else if (subNode.Name == "MD5_Key")
                        {
                            xmlMergedBookmark.md5Key = subNode.InnerText;
                        }
                        else if (subNode.Name == "LINKPOSITION")
                        {
                            // Only the exact text "0" gives false. Anything else, including empty
                            // text, gives true, so "1" and "" are both true.
                            xmlMergedBookmark.linkPosition = "0" == subNode.InnerText ? false : true;
                        }
                        else if (subNode.Name == "CONTENTSID")
                        {
                            // int.Parse throws on empty or non-numeric text. The catch below then
                            // logs the error and returns ErrorFileRead; data keeps whatever was
                            // filled in before the failure.
                            xmlMergedBookmark.entityID = int.Parse(subNode.InnerText);
                        }
                        else if (subNode.Name == "SEQ")
                        {
                            // SEQ is parsed the same way as CONTENTSID. For example, "07" becomes
                            // 7, and non-numeric text ends the parse in the catch.
                            xmlMergedBookmark.seq = int.Parse(subNode.InnerText);
                        }
                        else if (subNode.Name == "DELETE")
                        {
                            // [2016/07/05]BOOKMARK_INFO.DELETE_KBN追加
                            xmlMergedBookmark.deleted = "0" == subNode.InnerText ? false : true;
                        }
                    }

                    data.mergedBookmark.Add(xmlMergedBookmark);

                    // Every merged bookmark node is queued for removal, not only the duplicates.
                    removeList.Add(node);
                }

                // イベント情報
                XmlNodeList verNode = xml.GetElementsByTagName("EVENTINFO");
                // Only the first EVENTINFO is read here. Each File under its FileList adds one
                // entry, holding raw strings with no time correction.
                if (verNode != null && 0 < verNode.Count)
                {
                    // 定義
                    XMLBookmarkData.XMLFixedSecurityEventInfo xmlFixedSecurityEventInfo;
                    xmlFixedSecurityEventInfo = new XMLBookmarkData.XMLFixedSecurityEventInfo();
                    data.xmlXMLFixedSecurityEventInfo = new List<XMLBookmarkData.XMLFixedSecurityEventInfo>();

                    // The list is created only when an EVENTINFO exists. Without one,
                    // xmlXMLFixedSecurityEventInfo is left as a new XMLBookmarkData has it.
                    foreach (XmlNode subNode in verNode[0].ChildNodes)
                    {
                        // 同 <FileList> 要素内の情報取得
                        if (subNode.Name.Equals("FileList"))
                        {
                            foreach (XmlNode subNode2 in subNode.ChildNodes)
                            {
                                // <File> 内の要素を特定
                                if (subNode2.Name.Equals("File"))
                                {
                                    foreach (XmlNode subNode3 in subNode2.ChildNodes)
                                    {
                                        if (subNode3.Name.Equals("F-Name"))
                                        {
                                            xmlFixedSecurityEventInfo.fileName = subNode3.InnerText;
                                        }
                                        else if (subNode3.Name.Equals("RecST"))
                                        {
                                            xmlFixedSecurityEventInfo.recST = subNode3.InnerText;
                                        }
                                        else if (subNode3.Name.Equals("RecET"))
                                        {
                                            xmlFixedSecurityEventInfo.recET = subNode3.InnerText;
                                        }
                                        else if (subNode3.Name.Equals("RecDR"))
                                        {
                                            xmlFixedSecurityEventInfo.recDR = subNode3.InnerText;
                                        }
                                        else if (subNode3.Name.Equals("Hash-Key"))
                                        {
                                            xmlFixedSecurityEventInfo.hashKey = subNode3.InnerText;
                                        }
                                    }
                                    data.xmlXMLFixedSecurityEventInfo.Add(xmlFixedSecurityEventInfo);
                                }
                            }
                        }
                    }
                }

                // The non-short-circuit & gives the same result as && here. The file is rewritten
                // only when the caller allows overwrite and something set the flag.
                if (hasSameClassify & overwrite)
                {
                    // Each queued node is removed through its own parent, which handles duplicate
                    // BOOKMARK nodes and MERGED_BOOKMARK nodes wherever they sit.
                    for (int i = 0; i < removeList.Count; i++)
                    {
                        // ここでファイルから削除
                        removeList[i].ParentNode.RemoveChild(removeList[i]);
                    }
                    // 設定を戻す
                    xml.PreserveWhitespace = false;
                    // 保存
                    xml.Save(xmlPath);
                }

            }
            catch (Exception ex)
            {
                // Load, parse and save errors are logged against the path and reported as a read
                // error, so callers do not take the empty or partly filled data as the file's.
                PermitChk.OutLog_AccessRules(xmlPath, ex);
                // This runs for any failure inside the try, including the in-place Save of a
                // rewrite.
                return BesErrorID.ErrorFileRead;
            }
            // Success is returned whether or not the file was rewritten.
            return BesErrorID.ErrorSuccess;
        }

        /// <summary>
        /// ブックマークXMLファイルの書き込み処理
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="bookData"></param>
        /// <returns></returns>
        private static BesErrorID WriteXmlBookmark(string xmlPath, XMLBookmarkData bookData, bool isLocal)
        {
            // This overload turns on createFile and all five write flags, with deleteEmptyFile
            // false. It passes through the kind overload below, which supplies
            // ContentsKind.Nothing.
            return WriteXmlBookmark(xmlPath, bookData, isLocal, true, true, true, true, true, true, false);
        }

        /// <summary>
        /// ブックマークXMLファイルの書き込み処理<br/>
        /// <b>！！！！注意！！！！ ⇒ 判定記録(Veryfy)専用です。時計の補正を行わないため、その他の用途には向いていません。</b>
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BesErrorID WriteXmlBookmarkForVerifyCheck(string xmlPath, XMLBookmarkData data)
        {
            // By position, this passes isLocal true and createFile false, writes only bookmarks
            // (snapshot, user info, meta changes and merged bookmarks off), and gives
            // ContentsKind.Nothing for both kind arguments, with deleteEmptyFile false.
            return WriteXmlBookmark(xmlPath, data, true, false, true, false, false, false, false, ContentsKind.Nothing, false, ContentsKind.Nothing);
        }

        /// <summary>
        /// ブックマークXMLファイルの書き込み処理
        /// </summary>
        /// <param name="xmlPath">xmlPath</param>
        /// <param name="bookData">bookData</param>
        /// <param name="isLocal">isLocal</param>
        /// <param name="createFile">createFile</param>
        /// <param name="writeBookmark">writeBookmark</param>
        /// <param name="writeShapshot">writeShapshot</param>
        /// <param name="writeUseInfo">writeUseInfo</param>
        /// <param name="writeMetaChanges">writeMetaChanges</param>
        /// <param name="writeMergedBookmark">writeMergedBookmark</param>
        /// <param name="deleteEmptyFile">記録するブックマークが空の場合、出力先ファイルがあるなら削除する場合、はtrue。これ以外はfalse</param>
        /// <returns>ErrorCode</returns>
        private static BesErrorID WriteXmlBookmark(string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile,
            bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, bool deleteEmptyFile)
        {
            // This adds ContentsKind.Nothing as kind and keeps every other argument in the same
            // order.
            return WriteXmlBookmark(xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, ContentsKind.Nothing, deleteEmptyFile);
        }

        /// <summary>
        /// ブックマークXMLファイルの書き込み処理
        /// </summary>
        /// <param name="xmlPath">xmlPath</param>
        /// <param name="bookData">bookData</param>
        /// <param name="isLocal">isLocal</param>
        /// <param name="createFile">createFile</param>
        /// <param name="writeBookmark">writeBookmark</param>
        /// <param name="writeShapshot">writeShapshot</param>
        /// <param name="writeUseInfo">writeUseInfo</param>
        /// <param name="writeMetaChanges">writeMetaChanges</param>
        /// <param name="writeMergedBookmark">writeMergedBookmark</param>
        /// <param name="kind">記録対象</param>
        /// <param name="deleteEmptyFile">記録するブックマークが空の場合、出力先ファイルがあるなら削除する場合、はtrue。これ以外はfalse</param>
        /// <returns>ErrorCode</returns>
        private static BesErrorID WriteXmlBookmark(string xmlPath, XMLBookmarkData bookData, bool isLocal, bool createFile,
            bool writeBookmark, bool writeShapshot, bool writeUseInfo, bool writeMetaChanges, bool writeMergedBookmark, ContentsKind kind, bool deleteEmptyFile)
        {
            // This appends ContentsKind.Nothing as the last argument for the overload that takes
            // two ContentsKind values, in the same order as the verify-check call.
            return WriteXmlBookmark(xmlPath, bookData, isLocal, createFile, writeBookmark, writeShapshot, writeUseInfo, writeMetaChanges, writeMergedBookmark, kind, deleteEmptyFile, ContentsKind.Nothing);
        }
        #endregion メソッド

    }	// BesUtil

}	// Lorvolin.PRIVATRA.ICV.BES.Utility
