/*
 * Writes a metadata XML file from an XMLMetaData object and an ImportParamInfo.MetaData object.
 * SaveNew is the only public method. It first calls OpenNew, which deletes any file at the path,
 * writes an empty META document there and loads it into the doc field. It then calls SaveMetaFile,
 * which rebuilds META's children as V-Info, F-Info, three MD5 key slots and BEC-Info, and saves to
 * the stored path. Every builder creates its nodes through the shared doc, so OpenNew must succeed
 * before any of them run. Element and attribute names are read from the single TagNames instance
 * held in TAG.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{

    /// <summary>
    /// Holds per-instance state (doc, filename). A second SaveNew on the same instance replaces
    /// both, so one instance writes one file at a time.
    /// </summary>
    class MetaFileCreater
    {
        /// <summary>
        /// Null until OpenNew loads the skeleton file. Every CreateElement and CreateTextNode call
        /// below goes through this document, so the builders need OpenNew to have run first.
        /// </summary>
        private XmlDocument doc = null;
        /// <summary>
        /// Source of every element and attribute name written here. It is a single instance, so the
        /// names stay the same between OpenNew and SaveMetaFile.
        /// </summary>
        private TagNames TAG = new TagNames();
        /// <summary>
        /// Set only after OpenNew has loaded the new file. SaveMetaFile saves to this field, not to
        /// a parameter.
        /// </summary>
        private String filename = String.Empty;

        public MetaFileCreater()
        {
        }

        #region [File handling]

        /// <summary>
        /// 新規保存(旧データのコンバート時に使う)
        /// </summary>
        public bool SaveNew(String filename, ImportParamInfo.MetaData meta, XMLMetaData xml)
        {
            // Stays false unless both steps succeed, so any early return or caught exception
            // reports failure.
            bool ret = false;
            try
            {
                // OpenNew must come first: it creates the file, fills doc and sets the filename
                // field, and SaveMetaFile depends on all three.
                if (!OpenNew(filename))
                {
                    return false;
                }

                // When this fails before its Save call, the skeleton META file written by OpenNew
                // is left on disk.
                if (!SaveMetaFile(xml, meta))
                {
                    return false;
                }
                ret = true;
            }
            catch (Exception)
            {
                // Any exception here becomes false instead of reaching the caller. The two helpers
                // also catch their own exceptions, so a failure usually shows up as a false return
                // value.
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 新規メタＸＭＬファイルを作成する。
        /// </summary>
        /// <param name="filename">ファイルパス名</param>
        /// <returns>ファイル作成に成功したら、true</returns>
        private bool OpenNew(String filename)
        {
            // Null or empty paths are rejected before the disk is touched, and doc and filename
            // stay unchanged.
            if (String.IsNullOrEmpty(filename))
            {
                return false;
            }
            try
            {
                //新規ファイルを作成する前に
                //既存ファイルがあれば、削除しておかないと
                //ファイルサイズが呼び出し元で調べた、古いファイルの大きさのままになるため、
                //BWCでファイルロケックがかかる。
                System.IO.File.Delete(filename);

                // Writes a UTF-8 skeleton holding only an empty root element, so the later
                // SelectSingleNode(TAG.Root) finds it. Close flushes and releases the file before
                // doc.Load reopens it.
                XmlTextWriter xmlWrite = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement(TAG.Root);
                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndDocument();
                xmlWrite.Close();
                String root = TAG.VInfo.Root;   //ProtoType.xmlとの比較のため、誤りがないかを見るため、いったん変数で受けて使っている。
                // Replaces any tree from an earlier call on this instance. If Load then throws,
                // doc is left as a new empty document.
                doc = new XmlDocument();
                doc.Load(filename);
            }
            catch
            {
                // An I/O or XML failure returns false before the filename field is updated.
                return false;
            }
            // Storing the path only after a successful load keeps SaveMetaFile from saving to a
            // path whose skeleton was never read.
            this.filename = filename;
            return true;
        }

        #endregion /* File handling */

        #region [Create an XML document]

        /// <summary>
        /// メタデータXMLファイルを生成して、保存する。
        /// </summary>
        private bool SaveMetaFile(XMLMetaData xml, ImportParamInfo.MetaData meta)
        {
            try
            {
                // TAG.Root is used as an XPath expression, and it matches the document element
                // that OpenNew wrote. RemoveAll clears both children and attributes, so the
                // rebuild always starts from an empty META.
                XmlNode root = doc.SelectSingleNode(TAG.Root);
                root.RemoveAll();

                //XMLにて、V-Infoを作成する。
                XmlElement vinfo = CreateRootElement(ref root, TAG.VInfo.Root);
                // V-Info is attached to root before it is filled. Children appear in the file in
                // the order these calls run: V-Info, F-Info, the MD5 keys, then BEC-Info.
                CreateVInfo(xml.vInfo.Value, ref vinfo);

                //XMLにて、F-Infoを作成する。
                XmlElement finfo = CreateRootElement(ref root, TAG.FInfo.Root);
                CreateFInfo(xml.fInfo.Value, ref finfo);

                //以下の３つのTagに対応するデータはインポート時点では存在しない。
                TagNames TN = TAG;
                // AddRootElement skips null or empty values, so these three calls with
                // String.Empty append nothing. Non-empty values would place the keys between
                // F-Info and BEC-Info.
                AddRootElement(ref root, TN.MD5Key1, String.Empty);
                AddRootElement(ref root, TN.MD5Key2, String.Empty);
                AddRootElement(ref root, TN.MD5Key3, String.Empty);

                //XMLにて、BEC-Infoを作成する。
                XmlElement bec = doc.CreateElement(TAG.BECInfo.Root);
                // Appended before it is filled, like CreateRootElement does, so BEC-Info stays in
                // the file even when CreateBECInfo adds no child.
                root.AppendChild(bec);
                CreateBECInfo(meta, ref bec);
                // Overwrites the skeleton at the path stored by OpenNew with the whole rebuilt
                // tree.
                doc.Save(filename);
                return true;
            }
            catch
            {
                // A null member in xml or meta, or a failed Save, ends here as false. The
                // in-memory doc keeps whatever was built up to that point.
                return false;
            }
        }

        /// <summary>
        /// メタファイル「V-Info」（動画共通情報）コンテンツを作成する
        /// </summary>
        /// <param name="elemRoot">V-Infoのタグをぶら下げるルート要素</param>
        private void CreateVInfo(XMLMetaData.XMLMetaVInfo meta, ref XmlElement elemRoot)
        {
            // RecorderVersion, MetaVersion and TVSystem are optional and vanish when empty. The
            // Recorder element is always appended, and always comes last.
            TagNames.TagsVInfo tag = TAG.VInfo;
            AddElementText(ref elemRoot, tag.RecorderVersion, meta.recVersion);
            AddElementText(ref elemRoot, tag.MetaVersion, meta.metaVersion);
            AddElementText(ref elemRoot, tag.TVSystem, meta.TVSystem);
            CreateVInfoRecorder(ref elemRoot, tag.Recorder, meta);
        }
        /// <summary>
        /// メタファイル「Recoderタグ」品名、機種名、Recoderのシリアル番号などを書きこむタグを作成する
        /// </summary>
        private void CreateVInfoRecorder(ref XmlElement elemRoot, TagNames.TagsVInfo.TagsRecorder tag, XMLMetaData.XMLMetaVInfo meta)
        {
            // Recorder has no text, only the serial attribute. It is written even when the serial
            // is an empty string.
            XmlElement entity = doc.CreateElement(tag.Root);
            entity.SetAttribute(tag.attr.serial, meta.recorderSerial);
            elemRoot.AppendChild(entity);
            return;
        }

        /// <summary>
        /// F-Infoを作成する。
        /// </summary>
        /// <param name="meta">元になる情報</param>
        /// <param name="elemRoot">XMLドキュメント中のF-Infoを記述するルート要素</param>
        private void CreateFInfo(XMLMetaData.XMLMetaFInfo meta, ref XmlElement elemRoot)
        {
            // Child order in F-Info follows the call order below, so reordering the calls changes
            // the file layout. AddElementTextMust always emits its element; AddElementText drops
            // the element when the value is null or empty.
            TagNames.TagsFInfo tag = TAG.FInfo;

            AddElementTextMust(ref elemRoot, tag.FName, meta.fileName);             //タグの中に値を記述しなければならない。
            // RecMode is built as an element with attributes, not as text, so it always appears
            // second, right after F-Name.
            CreateFInfoRecMode(ref elemRoot, tag.RecMode, meta);                    //属性として値を記述しなければならない。
            AddElementText(ref elemRoot, tag.PrevFName, meta.prevFileName);
            AddElementText(ref elemRoot, tag.NextFName, meta.nextFileName);
            AddElementTextMust(ref elemRoot, tag.EV, meta.ev);
            AddElementTextMust(ref elemRoot, tag.TZone, meta.tZoneGMT);
            AddElementTextMust(ref elemRoot, tag.PreST, meta.preST);
            AddElementTextMust(ref elemRoot, tag.RecST, meta.recST);
            AddElementTextMust(ref elemRoot, tag.RecET, meta.recET);
            AddElementTextMust(ref elemRoot, tag.RecDR, meta.recDR);
            AddElementText(ref elemRoot, tag.VCH, meta.vCH);
            // Shift and R-Speed are always written, even when every one of their children is
            // skipped. Officers, StreamInfo, VideoIn and AudioIn are left out only when their list
            // is null, and GPIO only when its asn list is null.
            CreateFInfoShift(ref elemRoot, tag.Shift, meta);
            CreateFInfoOfficers(ref elemRoot, tag.Officers, meta.officer);
            // The mapping from generic fields to tags lives only here and in CreateFInfoShift:
            // field5 goes to V-ID, field4 to Area, field2 to UnitName, field1 to Agency, and
            // field3 to Shift's PTN.
            AddElementText(ref elemRoot, tag.VID, meta.field5);
            AddElementText(ref elemRoot, tag.Area, meta.field4);
            AddElementText(ref elemRoot, tag.UnitName, meta.field2);
            AddElementText(ref elemRoot, tag.Agency, meta.field1);
            CreateFInfoGPIO(ref elemRoot, tag.GPIO, meta.gpio);
            CreateFInfoRSpeed(ref elemRoot, tag.RSpeed, meta);
            AddElementText(ref elemRoot, tag.GS, meta.gs);
            AddElementText(ref elemRoot, tag.CardReplacementTime, meta.cardRepTime);
            CreateFInfoStreamInfo(ref elemRoot, tag.StreamInfo, meta.stream);
            CreateFInfoVideoIn(ref elemRoot, tag.VideoIn, meta.videoIn);
            CreateFInfoAudioIn(ref elemRoot, tag.AudioIn, meta.audioIn);
            AddElementText(ref elemRoot, tag.StopEV, meta.stopEV);
        }
        /// <summary>
        /// メタファイル　F-Info のShift　タグコンテンツを作成する。
        /// </summary>
        /// <param name="elemRoot">このタグの親要素</param>
        /// <param name="tag">タグ名定義一式</param>
        /// <param name="meta">F-Info情報（XML中）</param>
        private void CreateFInfoShift(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsShift tag, XMLMetaData.XMLMetaFInfo meta)
        {
            // Children are added to the detached Shift element first, then the element is
            // attached. If PTN, S-TD and E-TD are all empty, the result is an empty Shift element.
            XmlElement entity = doc.CreateElement(tag.Root);
            AddElementText(ref entity, tag.PTN, meta.field3);
            AddElementText(ref entity, tag.STD, meta.sTD);
            AddElementText(ref entity, tag.ETD, meta.eTD);
            elemRoot.AppendChild(entity);
        }
        /// <summary>
        /// F-INFO　RecModeコンテンツを作成する
        /// </summary>
        private void CreateFInfoRecMode(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsRecMode tag, XMLMetaData.XMLMetaFInfo meta)
        {
            // Both values go into attributes, which AddElementText's empty check does not cover.
            // So RecMode always carries interval and loop, whatever their content.
            XmlElement entity = doc.CreateElement(tag.Root);
            entity.SetAttribute(tag.attr.Interval, meta.recModeInterval);
            entity.SetAttribute(tag.attr.Loop, meta.recModeLoop);
            elemRoot.AppendChild(entity);
            return;
        }

        /// <summary>
        /// メタファイル　F-Info のOfficersコンテンツを作成する。
        /// </summary>
        /// <param name="elemRoot">このタグの親要素</param>
        /// <param name="tag">タグ名定義一式</param>
        /// <param name="list">F-Info情報（XML中）</param>
        private void CreateFInfoOfficers(
            ref XmlElement elemRoot, TagNames.TagsFInfo.TagsOfficers tag,
            List<XMLMetaData.XMLMetaOfficerInfo> list)
        {
            // A null list omits Officers entirely. An empty list still produces an empty Officers
            // element.
            if (list == null)
            {
                return;
            }
            XmlElement entity = doc.CreateElement(tag.Root);
            foreach (XMLMetaData.XMLMetaOfficerInfo item in list)
            {
                // One Officer child per list item, in list order. Items are not checked for
                // repeated numbers, so duplicates are written as they come.
                XmlElement officer = CreateFInfoOfficer(tag.Officer, item);
                entity.AppendChild(officer);
            }
            elemRoot.AppendChild(entity);
        }
        /// <summary>
        /// メタファイル　F-Info のOfficersコンテンツ中の、Officerを作成する。
        /// </summary>
        /// <param name="tag">タグ名定義一式</param>
        /// <param name="officer">XML情報中から得られた、担当者情報</param>
        private XmlElement CreateFInfoOfficer(TagNames.TagsFInfo.TagsOfficers.TagsOfficer tag,
            XMLMetaData.XMLMetaOfficerInfo officer)
        {
            XmlElement entity = doc.CreateElement(tag.Root);
            // no is an attribute. First, Last and O-ID always appear, even when empty; Middle
            // appears only when it is non-empty.
            entity.SetAttribute(tag.attr.No, officer.no);
            AddElementTextMust(ref entity, tag.First, officer.first);
            AddElementText(ref entity, tag.Middle, officer.middle);
            AddElementTextMust(ref entity, tag.Last, officer.last);
            AddElementTextMust(ref entity, tag.OID, officer.oid);
            return entity;
        }
        /// <summary>
        /// メタファイル　F-Info GPIOタグコンテンツを作成する。
        /// </summary>
        private void CreateFInfoGPIO(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsGPIO tag, XMLMetaData.XMLMetaGPIOInfo info)
        {
            // Only asn is checked. When asn is null, the whole GPIO element is left out, including
            // its sw attribute.
            if (info.asn == null)
            {
                return;
            }
            XmlElement gpio = doc.CreateElement(tag.Root);
            gpio.SetAttribute(tag.attr.Sw, info.sw);

            // Each ASN entry becomes one child in list order. An empty list gives a GPIO element
            // that has only the sw attribute.
            foreach (XMLMetaData.XMLMetaASNInfo item in info.asn)
            {
                XmlElement asn = CreateFInfoGpioAsn(item);
                gpio.AppendChild(asn);
            }
            elemRoot.AppendChild(gpio);
        }
        /// <summary>
        /// F-Info　GPIOタグ配下　ASNタグを作成する
        /// </summary>
        private XmlElement CreateFInfoGpioAsn(XMLMetaData.XMLMetaASNInfo asn)
        {
            // Tag names come straight from TAG rather than from a parameter, unlike the other
            // child builders.
            TagNames.TagsFInfo.TagsGPIO.TagsASN tag = TAG.FInfo.GPIO.ASN;
            XmlElement entity = doc.CreateElement(tag.Root);
            entity.SetAttribute(tag.attr.No, asn.no);
            entity.SetAttribute(tag.attr.Ev, asn.ev);
            AddElementTextMust(ref entity, tag.NAME, asn.name);
            // The five-argument overload writes ICON with iconText as its text and iconSW in its
            // sw attribute. It always does so, even when both values are empty.
            AddElementTextMust(ref entity, tag.ICON.Root, asn.iconText, tag.ICON.attr.Sw, asn.iconSW);
            return entity;
        }

        /// <summary>
        /// メタファイル　F-Info VideoInタグコンテンツを作成する。
        /// </summary>
        private void CreateFInfoVideoIn(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsVideoIn tag, List<XMLMetaData.XMLMetaInInfo> list)
        {
            // Same shape as AudioIn. A null list writes nothing; an empty list writes an empty
            // VideoIn element.
            if (list == null)
            {
                return;
            }
            XmlElement elem = doc.CreateElement(tag.Root);

            foreach (XMLMetaData.XMLMetaInInfo item in list)
            {
                // TagsVideoIn and TagsAudioIn both expose a TagsCH, so one builder serves both
                // channel lists.
                XmlElement ch = CreateFInfoCH(tag.CH, item);
                elem.AppendChild(ch);
            }

            elemRoot.AppendChild(elem);
        }

        /// <summary>
        /// メタファイル　F-Info　AudioInタグコンテンツを作成する。
        /// </summary>
        private void CreateFInfoAudioIn(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsAudioIn tag, List<XMLMetaData.XMLMetaInInfo> list)
        {
            // Mirrors CreateFInfoVideoIn; only the wrapper tag name differs.
            if (list == null)
            {
                return;
            }
            XmlElement elem = doc.CreateElement(tag.Root);

            foreach (XMLMetaData.XMLMetaInInfo item in list)
            {
                XmlElement ch = CreateFInfoCH(tag.CH, item);
                elem.AppendChild(ch);
            }

            elemRoot.AppendChild(elem);
        }

        /// <summary>
        /// 　F-Info　AudioIn/VideoInタグ配下CHタグを作成する。
        /// </summary>
        private XmlElement CreateFInfoCH(TagNames.TagsFInfo.TagsCH tag, XMLMetaData.XMLMetaInInfo item)
        {
            // Each channel gets the no and sw attributes plus a Name child that is always written.
            XmlElement entity = doc.CreateElement(tag.Root);

            entity.SetAttribute(tag.attr.No, item.no);
            entity.SetAttribute(tag.attr.Sw, item.sw);
            AddElementTextMust(ref entity, tag.Name, item.name);

            return entity;
        }

        /// <summary>
        /// メタファイル　F-Info R-Speedタグコンテンツを作成する。
        /// </summary>
        private void CreateFInfoRSpeed(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsRSpeed tag, XMLMetaData.XMLMetaFInfo meta)
        {
            // R-Speed is appended even when Target, Own, Unit and OwnSelect are all empty, which
            // leaves an empty element.
            XmlElement rspeed = doc.CreateElement(tag.Root);

            AddElementText(ref rspeed, tag.Target, meta.target);
            AddElementText(ref rspeed, tag.Own, meta.own);
            AddElementText(ref rspeed, tag.Unit, meta.unit);
            AddElementText(ref rspeed, tag.OwnSelect, meta.ownSelect);

            elemRoot.AppendChild(rspeed);
        }

        /// <summary>
        /// メタファイル　F-Info StreamInfoタグコンテンツを作成する。
        /// </summary>
        private void CreateFInfoStreamInfo(ref XmlElement elemRoot, TagNames.TagsFInfo.TagsStreamInfo tag, List<XMLMetaData.XMLMetaStreamInfo> list)
        {
            // A null list omits StreamInfo. Each item in an empty or filled list becomes one
            // Stream child, in order.
            if (list == null)
            {
                return;
            }
            XmlElement streamInfo = doc.CreateElement(tag.Root);

            foreach (XMLMetaData.XMLMetaStreamInfo item in list)
            {
                XmlElement stream = CreateFInfoStream(tag.Stream, item);
                streamInfo.AppendChild(stream);
            }

            elemRoot.AppendChild(streamInfo);
        }

        /// <summary>
        /// StreamInfo　のもとにある　Streamタグコンテンツを作成する。
        /// </summary>
        private XmlElement CreateFInfoStream(TagNames.TagsFInfo.TagsStreamInfo.TagsStream tag, XMLMetaData.XMLMetaStreamInfo item)
        {
            XmlDocument doc = this.doc;
            // Stream gets the id, type and out attributes; out takes item.output. Then comes an
            // optional RecRate and exactly one OSD child.
            XmlElement stream = doc.CreateElement(tag.Root);

            stream.SetAttribute(tag.attr.Id, item.id);
            stream.SetAttribute(tag.attr.Type, item.type);
            stream.SetAttribute(tag.attr.Out, item.output);
            AddElementText(ref stream, tag.RecRate, item.recRate);

            // OSD is always appended with all six attributes. The osdArea value is written under
            // the attribute name src-area.
            XmlElement osd = doc.CreateElement(tag.OSD.Root);
            osd.SetAttribute(tag.OSD.attr.Sw, item.osdSW);
            osd.SetAttribute(tag.OSD.attr.Area, item.osdArea);
            osd.SetAttribute(tag.OSD.attr.Date, item.osdDate);
            osd.SetAttribute(tag.OSD.attr.Style, item.osdStyle);
            osd.SetAttribute(tag.OSD.attr.Pos, item.osdPos);
            osd.SetAttribute(tag.OSD.attr.Gpio, item.osdGPIO);
            stream.AppendChild(osd);

            return stream;
        }

        /// <summary>
        /// P-Infoを作成する。
        /// </summary>
        /// <param name="elemRoot">XMLドキュメント中のP-Infoを記述するルート要素</param>
        private void CreatePInfo(XMLMetaData.XMLMetaPInfo meta, ref XmlElement elemRoot)
        {
        }

        /// <summary>
        /// BEC独自のタグを作成する
        /// </summary>
        private void CreateBECInfo(ImportParamInfo.MetaData meta, ref XmlElement elemRoot)
        {
            // Only F-Name, taken from meta.filename, is written, and only when it is non-empty.
            // The tag name matches F-Info's F-Name, but the element sits under BEC-Info.
            TagNames.TagsBECInfo tag = TAG.BECInfo;
            AddElementText(ref elemRoot, tag.FName, meta.filename);
        }

        #endregion /* Create an XML document */

        #region [XML file-operations (XML操作に関する一般的なもの)]
        #region [Add Element]
        /// <summary>
        /// XMLに対して、要素を追加する。
        /// </summary>
        private void AddElementTextMust(ref XmlElement elemRoot, String elementName, string textValue)
        {
            // Adds the element and its text node without any empty check, so the element is always
            // present in the output.
            XmlDocument doc = this.doc;

            XmlElement elem = doc.CreateElement(elementName);
            XmlText text = doc.CreateTextNode(textValue);
            elemRoot.AppendChild(elem);
            elem.AppendChild(text);
        }

        /// <summary>
        /// XMLに対して、要素を追加する。
        /// </summary>
        private void AddElementTextMust(ref XmlElement elemRoot, String elementName, string textValue, String attributeName, String attributeValue)
        {
            // Same as the three-argument overload, plus one attribute set before the element is
            // attached.
            XmlDocument doc = this.doc;
            XmlElement elem = doc.CreateElement(elementName);
            XmlText text = doc.CreateTextNode(textValue);
            elem.SetAttribute(attributeName, attributeValue);
            elemRoot.AppendChild(elem);
            elem.AppendChild(text);
        }

        /// <summary>
        /// XMLに対して、要素を追加する。新規に追加する要素の値が、空白ならば追加しない。
        /// </summary>
        private void AddElementText(ref XmlElement elemRoot, String elementName, String textValue)
        {
            //値が存在しないものを作成する必要はない。
            if (String.IsNullOrEmpty(textValue))
            {
                return;
            }
            // The emptiness check above is the only difference from AddElementTextMust.
            AddElementTextMust(ref elemRoot, elementName, textValue);
        }
        /// <summary>
        /// ルート直下に要素を追加する
        /// </summary>
        private void AddRootElement(ref XmlNode rootNode, String elementName, String textValue)
        {
            //値が存在しないものを作成する必要はない。
            if (String.IsNullOrEmpty(textValue))
            {
                return;
            }

            // Same as AddElementText, but takes an XmlNode parent, so SaveMetaFile can pass the
            // document's root element.
            XmlElement elem = doc.CreateElement(elementName);
            XmlText text = doc.CreateTextNode(textValue);
            rootNode.AppendChild(elem);
            elem.AppendChild(text);
        }

        /// <summary>
        /// ルート直下にエレメントを追加する
        /// </summary>
        private XmlElement CreateRootElement(ref XmlNode rootNode, String elementName)
        {
            // Returns the new child already attached and still empty, so callers fill it in place.
            XmlElement elem = doc.CreateElement(elementName);
            rootNode.AppendChild(elem);
            return elem;
        }

        #endregion /* Add Element */
        #endregion /* XML file-operations */

        /// <summary>
        /// XMLで出力するタグ名
        /// </summary>
        private class TagNames
        {
            /// <summary>
            /// Document element name. OpenNew writes it and SaveMetaFile looks it up by the same
            /// string. Each nested class below follows one pattern: Root holds its element name, an
            /// attr instance holds attribute names, and the other strings name child elements.
            /// </summary>
            public readonly String Root = "META";

            /// <summary>
            /// [Meta-V-Info]
            /// </summary>
            public readonly TagsVInfo VInfo = new TagsVInfo();
            public class TagsVInfo
            {
                public readonly String Root = "V-Info";
                public readonly String RecorderVersion = "RecorderVersion";
                public readonly String MetaVersion = "MetaVersion";
                public readonly String TVSystem = "TVSystem";

                public readonly TagsRecorder Recorder = new TagsRecorder();
                public class TagsRecorder
                {
                    public readonly String Root = "Recorder";
                    public readonly Attribute attr = new Attribute();
                    public class Attribute
                    {
                        public readonly String serial = "serial";           //Recorderのシリアル番号（文字列）
                    }
                }
            }

            /// <summary>
            /// [Meta-F-Info]
            /// </summary>
            public readonly TagsFInfo FInfo = new TagsFInfo();
            public class TagsFInfo
            {
                public readonly String Root = "F-Info";
                /// <summary>
                /// Same string as TagsBECInfo.FName; the two elements differ only by their parent.
                /// </summary>
                public readonly String FName = "F-Name";

                public readonly TagsRecMode RecMode = new TagsRecMode();
                public class TagsRecMode
                {
                    public readonly String Root = "RecMode";
                    public readonly Attribute attr = new Attribute();
                    public class Attribute
                    {
                        public readonly String Interval = "interval";
                        public readonly String Loop = "loop";
                    }
                }

                public readonly String PrevFName = "PrevF-Name";
                public readonly String NextFName = "NextF-Name"; 
                public readonly String EV = "EV";
                public readonly String TZone = "TZone";
                public readonly String PreST = "PreST";
                public readonly String RecST = "RecST";
                public readonly String RecET = "RecET";
                public readonly String RecDR = "RecDR";
                public readonly String VCH = "V-CH";
                public readonly TagsShift Shift = new TagsShift();
                public class TagsShift
                {
                    public readonly String Root = "Shift";
                    public readonly String STD = "S-TD";
                    public readonly String ETD = "E-TD";
                    public readonly String PTN = "PTN";
                }
                public readonly TagsOfficers Officers = new TagsOfficers();
                public class TagsOfficers
                {
                    public readonly String Root = "Officers";
                    public readonly TagsOfficer Officer = new TagsOfficer();
                    public class TagsOfficer
                    {
                        public readonly String Root = "Officer";
                        public class Attribute
                        {
                            public readonly String No = "no";
                        }
                        public readonly Attribute attr = new Attribute();

                        public readonly String First = "First";
                        public readonly String Middle = "Middle";
                        public readonly String Last = "Last";
                        public readonly String OID = "O-ID";
                    }
                }

                public readonly String VID = "V-ID";
                public readonly String Agency = "Agency";
                public readonly String UnitName = "UnitName";
                public readonly String Area = "Area";

                public readonly TagsGPIO GPIO = new TagsGPIO();
                public class TagsGPIO
                {
                    public readonly String Root = "GPIO";

                    public readonly Attribute attr = new Attribute();
                    public class Attribute
                    {
                        public readonly String Sw = "sw";
                    }
                    public readonly TagsASN ASN = new TagsASN();
                    public class TagsASN
                    {
                        public readonly String Root = "ASN";
                        public readonly String NAME = "NAME"; 

                        public readonly TagsICON ICON = new TagsICON();
                        public class TagsICON
                        {
                            public readonly String Root = "ICON";
                            public readonly Attribute attr = new Attribute();
                            public class Attribute
                            {
                                public readonly String Sw = "sw";
                            }
                        }

                        public readonly Attribute attr = new Attribute();
                        public class Attribute
                        {
                            public readonly String No = "no";
                            public readonly String Ev = "ev";
                        }
                    }
                }

                public readonly TagsRSpeed RSpeed = new TagsRSpeed();
                public class TagsRSpeed
                {
                    public readonly String Root = "R-Speed";
                    public readonly String Target = "Target";
                    public readonly String Own = "Own";
                    public readonly String Unit = "Unit";
                    public readonly String OwnSelect = "OwnSelect";
                }

                public readonly String GS = "GS";
                public readonly String CardReplacementTime = "CardReplacementTime";

                public readonly TagsStreamInfo StreamInfo = new TagsStreamInfo();
                public class TagsStreamInfo
                {
                    public readonly String Root = "StreamInfo";

                    public readonly TagsStream Stream = new TagsStream();
                    public class TagsStream
                    {
                        public readonly String Root = "Stream";
                        public readonly String RecRate = "RecRate";

                        public readonly TagsOSD OSD = new TagsOSD();
                        public class TagsOSD
                        {
                            public readonly String Root = "OSD";

                            public readonly Attribute attr = new Attribute();
                            public class Attribute
                            {
                                public readonly String Sw = "sw";
                                /// <summary>
                                /// The member name Area and the attribute name src-area differ, so
                                /// search by the string when matching output files.
                                /// </summary>
                                public readonly String Area = "src-area";
                                public readonly String Date = "date";
                                public readonly String Style = "style";
                                public readonly String Pos = "pos";
                                public readonly String Gpio = "gpio";

                            }
                        }

                        public readonly Attribute attr = new Attribute();
                        public class Attribute
                        {
                            public readonly String Id = "id";
                            public readonly String Type = "type";
                            public readonly String NumInputs = "numInputs";
                            public readonly String In = "in";
                            public readonly String Out = "out";
                        }
                    }
                }

                public readonly TagsVideoIn VideoIn = new TagsVideoIn();
                public class TagsVideoIn
                {
                    public readonly String Root = "VideoIn";

                    public readonly TagsCH CH = new TagsCH();
                }
                public readonly TagsAudioIn AudioIn = new TagsAudioIn();
                public class TagsAudioIn
                {
                    public readonly String Root = "AudioIn";

                    public readonly TagsCH CH = new TagsCH();
                }
                /// <summary>
                /// One class shared by VideoIn and AudioIn, each of which holds its own instance.
                /// CreateFInfoCH therefore writes identical CH structure under both.
                /// </summary>
                public class TagsCH
                {
                    public readonly String Root = "CH";
                    public readonly String Name = "Name";

                    public readonly Attribute attr = new Attribute();
                    public class Attribute
                    {
                        public readonly String No = "no";
                        public readonly String Sw = "sw";
                    }
                }

                public readonly String StopEV = "StopEV";
            }

            /// <summary>
            /// [Meta-P-Info]
            /// 今回はノーラップであるから、本情報がいらない可能性が高い。
            /// </summary>
            public readonly TagsPInfo PInfo = new TagsPInfo();
            public class TagsPInfo
            {
                public readonly String Root = "P-Info";
                public readonly String Index = "Index";
                public readonly String TS = "TS";
                public readonly String GSTAT = "G-STAT";
                public readonly String GPS = "GPS";
                public readonly String Latitude = "Latitude";
                public readonly String Longitude = "Longitude";
                public readonly String Altitude = "Altitude";
                public readonly String Own = "Own";
                public readonly String GPS_TS = "GPS_TS";
                public readonly String SPD = "SPD";
                public readonly String Radar = "Radar";
                public readonly String Speed = "Speed";
                public readonly String TimeSync = "TimeSync";
                public readonly String ChangeVCH = "Change-V-CH";
            }

            /// <summary>
            /// [Meta-USER Defined]
            /// </summary>
            public readonly String MD5Key1 = "MD5-Key1";
            public readonly String MD5Key2 = "MD5-Key2";
            public readonly String MD5Key3 = "MD5-Key3";

            /// <summary>
            /// [Meta-BEC]
            /// </summary>
            public readonly TagsBECInfo BECInfo = new TagsBECInfo();
            public class TagsBECInfo
            {
                public readonly String Root = "BEC-Info";
                public readonly String CaseFile = "CASEFILE";   //CASEFILEは、本PGの処理では作成しない。別PG群で作成する。
                public readonly String FName = "F-Name";
            }


        }
    }



}
