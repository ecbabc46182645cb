/*
 * Converts recording metadata read from one XML file, or from several for AV3 event contents, into
 * add and change requests against the stored details of a content item. After parsing through
 * FWrapParseXmlMeta, each section (entity, file info, officers, GPIO ports, video and audio
 * inputs, streams, presets, events, case files) follows the same pattern. With no stored
 * counterpart, everything goes into add. Otherwise stored items are compared field by field
 * through IsChange: differences and deletions go into change, and metadata items with no stored
 * match go into add. Results leave only through the ref parameters add, change, timeZone and
 * timeDiff, and any exception is logged and turned into an error code.
 */
using System;
using System.Xml.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Local;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// BES共通処理クラス
    /// </summary>
    internal partial class BesUtil
    {
        #region "関数定義"

        /// <summary>FWrapconvertMetaToData</summary>
        /// <param name="wparam">ラップパラメータ</param>
        /// <param name="metaPath">XML Meta file-path</param>
        /// <param name="account">GateWayログインアカウント</param>
        /// <param name="password">GateWayログインパスワード</param>
        /// <param name="isLocal">ローカルパス検証フラグ</param>
        /// <param name="timeZone">time zone</param>
        /// <param name="timeDiff">時差</param>
        /// <param name="det">detail</param>
        /// <param name="add">add</param>
        /// <param name="change">change</param>
        /// <returns>BesErrorID：エラー情報</returns>
        private static BesErrorID FWrapconvertMetaToData(WrapperParam wparam, string[] metaPath, string account, string password, bool isLocal, ref string timeZone, ref string timeDiff, ContentsDetailInfo det, ref ContentsAddInfo add, ref ContentsChangeInfo change)
        {
            // A null or empty path array, or an empty first path, counts as nothing to convert.
            // The method returns ErrorSuccess at once and leaves add, change, timeZone and
            // timeDiff exactly as the caller passed them. This check also guarantees that
            // metaPath[0] exists when the catch block below writes it to the log.
            if (metaPath == null || metaPath.Length == 0 || string.IsNullOrEmpty(metaPath[0]))
            {
                return BesErrorID.ErrorSuccess;
            }

            // Everything below runs inside one try block, so any exception raised by the parsing,
            // conversion or list code is logged and turned into ErrorGenericCntChg. Requests
            // already written into add and change before the failure stay there. Callers should
            // therefore check the returned code before using those objects.
            try
            {
                // This first instance is only a placeholder, because both parse branches below
                // hand back their own result through the out parameter, which replaces it.
                XMLMetaData metaData = new XMLMetaData();
                BesErrorID wrapErr;
                // isChange collects whether any difference was found. It starts false, and the
                // entity section is the first to read it, so the test that clears change.entity
                // reflects the entity fields only. wChange is the per-item difference flag that
                // every later section reuses and resets before each item it examines.
                bool isChange = false;
                bool wChange;
                // first and last start as default officer records. When the metadata has no
                // officer numbered "1" or "2", the officer comparison and the add list below
                // therefore work with these empty defaults instead of skipping that officer.
                XMLMetaData.XMLMetaOfficerInfo first = new XMLMetaData.XMLMetaOfficerInfo();
                XMLMetaData.XMLMetaOfficerInfo last = new XMLMetaData.XMLMetaOfficerInfo();

                //AV3.0の場合は、XMLファイルが複数渡されるため、区別が必要
                if (det != null && det.entity != null && ContentsKindExtension.IsAv3EventContents(det.entity.kind))
                {
                    // Event contents of the AV3 kind, as decided by IsAv3EventContents, arrive as
                    // several XML files, so the whole path array and the content kind go to this
                    // overload. This branch is only chosen when det and det.entity are both
                    // non-null, because the kind is read from the stored entity.
                    wrapErr = FWrapParseXmlMeta(wparam, metaPath, det.entity.kind, account, password, isLocal, out metaData);
                }
                else
                {
                    // Every other case parses just the first path, and any further entries in
                    // metaPath are ignored.
                    wrapErr = FWrapParseXmlMeta(wparam, metaPath[0], account, password, isLocal, out metaData);
                }

                // A parse failure is returned unchanged, before add, change, timeZone or timeDiff
                // is touched.
                if (!BesErrorUtl.IsSuccess(wrapErr))
                {
                    return wrapErr;
                }

                //entity
                if (metaData.vInfo != null)
                {
                    // vInfo is a nullable struct. When it is present, the entity change carries
                    // the version and system fields as well as the three MD5 keys. change.entity
                    // is always created here, and further down it may be set back to null when the
                    // stored entity already matches.
                    change.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    // Without a stored entity there is nothing to compare against, so every
                    // version field and every key is copied across unconditionally and the change
                    // is kept.
                    if (det == null || det.entity == null)
                    {
                        //store of new entity.
                        isChange = true;
                        change.entity.optInfo.metaVersion = metaData.vInfo.Value.metaVersion;
                        change.entity.optInfo.recVersion = metaData.vInfo.Value.recVersion;
                        change.entity.optInfo.tvSystem = metaData.vInfo.Value.TVSystem;
                        change.entity.optInfo.firmwareVersion = metaData.vInfo.Value.firmwareVersion;
                        change.entity.optInfo.key1 = metaData.md5Key1;
                        change.entity.optInfo.key2 = metaData.md5Key2;
                        change.entity.optInfo.key3 = metaData.md5Key3;
                    }
                    else
                    {
                        //check entity 
                        if (IsChange(det.entity.metaVersion, metaData.vInfo.Value.metaVersion))
                        {
                            // Each stored entity field is paired with its metadata value through
                            // IsChange. Only the fields it reports as differing get a value in
                            // optInfo, so the change request lists just the differences and leaves
                            // the rest unset.
                            isChange = true;
                            change.entity.optInfo.metaVersion = metaData.vInfo.Value.metaVersion;
                        }
                        if (IsChange(det.entity.recVersion, metaData.vInfo.Value.recVersion))
                        {
                            isChange = true;
                            change.entity.optInfo.recVersion = metaData.vInfo.Value.recVersion;
                        }
                        if (IsChange(det.entity.tvSystem, metaData.vInfo.Value.TVSystem))
                        {
                            isChange = true;
                            change.entity.optInfo.tvSystem = metaData.vInfo.Value.TVSystem;
                        }
                        if (IsChange(det.entity.firmwareVersion, metaData.vInfo.Value.firmwareVersion))
                        {
                            isChange = true;
                            change.entity.optInfo.firmwareVersion = metaData.vInfo.Value.firmwareVersion;
                        }
                        if (IsChange(det.entity.key1, metaData.md5Key1))
                        {
                            isChange = true;
                            change.entity.optInfo.key1 = metaData.md5Key1;
                        }
                        if (IsChange(det.entity.key2, metaData.md5Key2))
                        {
                            isChange = true;
                            change.entity.optInfo.key2 = metaData.md5Key2;
                        }
                        if (IsChange(det.entity.key3, metaData.md5Key3))
                        {
                            isChange = true;
                            change.entity.optInfo.key3 = metaData.md5Key3;
                        }
                        // If none of the seven comparisons reported a difference, the entity
                        // change is dropped. isChange was still false on entry to this section, so
                        // only the entity fields decide this outcome.
                        if (!isChange)
                        {
                            change.entity = null;
                        }
                    }
                }
                else
                {
                    //entity
                    change.entity = new ContentsChangeInfo.ContentsEntityChangeInfo();
                    // Without version info, only the three MD5 keys take part, following the same
                    // new-or-compare pattern as the branch above.
                    if (det == null || det.entity == null)
                    {
                        //store of new entity
                        isChange = true;
                        change.entity.optInfo.key1 = metaData.md5Key1;
                        change.entity.optInfo.key2 = metaData.md5Key2;
                        change.entity.optInfo.key3 = metaData.md5Key3;
                    }
                    else
                    {
                        //check entity 
                        if (IsChange(det.entity.key1, metaData.md5Key1))
                        {
                            isChange = true;
                            change.entity.optInfo.key1 = metaData.md5Key1;
                        }
                        if (IsChange(det.entity.key2, metaData.md5Key2))
                        {
                            isChange = true;
                            change.entity.optInfo.key2 = metaData.md5Key2;
                        }
                        if (IsChange(det.entity.key3, metaData.md5Key3))
                        {
                            isChange = true;
                            change.entity.optInfo.key3 = metaData.md5Key3;
                        }
                        // Example: a stored entity whose key1, key2 and key3 all match the
                        // metadata leaves isChange false, so change.entity becomes null and no
                        // entity request is sent.
                        if (!isChange)
                        {
                            change.entity = null;
                        }
                    }
                }

                //fileInfo
                if (metaData.fInfo != null)
                {
                    // This branch and every section after it, up to the events section, run only
                    // when the metadata has a file-info block: file info, officers, GPIO ports,
                    // inputs, streams and presets. Events and case files further down are handled
                    // whether that block exists or not.
                    if (det == null || det.fileInfo == null)
                    {
                        //store of new detail.
                        //fileInfo
                        change.fileInfo = null;
                        // With no stored file info, the whole record goes into add instead of
                        // change. Any change.fileInfo is discarded, and an add.fileInfo supplied
                        // by the caller is reused rather than replaced. fileinfoClear asks for the
                        // stored set to be cleared before the new one is written.
                        if (add.fileInfo == null)
                        {
                            add.fileInfo = new ContentsAddInfo.ContentsFileInfoSet();
                        }
                        add.reqInfo.fileinfoClear = true;
                        add.fileInfo.field1 = metaData.fInfo.Value.field1;
                        add.fileInfo.field2 = metaData.fInfo.Value.field2;
                        add.fileInfo.field3 = metaData.fInfo.Value.field3;
                        add.fileInfo.field4 = metaData.fInfo.Value.field4;
                        add.fileInfo.field5 = metaData.fInfo.Value.field5;
                        // The card slots and the link source come from the version block. When
                        // vInfo is absent, these add fields keep whatever values the add.fileInfo
                        // object already had.
                        if (metaData.vInfo != null)
                        {
                            add.fileInfo.slot1Card = metaData.vInfo.Value.slot1Card;
                            add.fileInfo.slot1Serial = metaData.vInfo.Value.slot1Serial;
                            add.fileInfo.slot2Card = metaData.vInfo.Value.slot2Card;
                            add.fileInfo.slot2Serial = metaData.vInfo.Value.slot2Serial;
                            add.fileInfo.slot3Card = metaData.vInfo.Value.slot3Card;
                            add.fileInfo.slot3Serial = metaData.vInfo.Value.slot3Serial;
                            add.fileInfo.slot4Card = metaData.vInfo.Value.slot4Card;
                            add.fileInfo.slot4Serial = metaData.vInfo.Value.slot4Serial;
                            add.fileInfo.linkSource = metaData.vInfo.Value.recorderSerial;
                        }
                        // interval and loop go through ConvertOnOff, and preStart, recEnd and
                        // recStart go through ParseDateTime, so the add record holds converted
                        // values rather than the metadata text.
                        add.fileInfo.fileName = metaData.fInfo.Value.fileName;
                        add.fileInfo.interval = ConvertOnOff(metaData.fInfo.Value.recModeInterval);
                        add.fileInfo.loop = ConvertOnOff(metaData.fInfo.Value.recModeLoop);
                        add.fileInfo.nextFileName = metaData.fInfo.Value.nextFileName;
                        add.fileInfo.prevFileName = metaData.fInfo.Value.prevFileName;
                        add.fileInfo.preStart = ParseDateTime(metaData.fInfo.Value.preST);
                        // The radar speeds and the recording duration are numeric texts.
                        // ConvertInt converts each one with the second argument shown, and the
                        // result is then cast to the nullable decimal or int type that the add
                        // record holds.
                        add.fileInfo.radOwnSpd = (decimal?)ConvertInt(metaData.fInfo.Value.own, 100);
                        add.fileInfo.radTargetSpd = (decimal?)ConvertInt(metaData.fInfo.Value.target, 100);
                        add.fileInfo.radUnit = metaData.fInfo.Value.unit;
                        add.fileInfo.radSelect = metaData.fInfo.Value.ownSelect;
                        add.fileInfo.recEnd = ParseDateTime(metaData.fInfo.Value.recET);
                        add.fileInfo.recEvent = metaData.fInfo.Value.ev;
                        add.fileInfo.recStart = ParseDateTime(metaData.fInfo.Value.recST);
                        add.fileInfo.recTime = (int?)ConvertInt(metaData.fInfo.Value.recDR, 32);
                        add.fileInfo.shiftEnd = metaData.fInfo.Value.eTD;
                        add.fileInfo.shiftStart = metaData.fInfo.Value.sTD;
                        add.fileInfo.stopEvent = metaData.fInfo.Value.stopEV;
                        add.fileInfo.timeZone = metaData.fInfo.Value.tZoneName1;
                        add.fileInfo.timeZone2 = metaData.fInfo.Value.tZoneName2;
                        add.fileInfo.timeZoneGmt = metaData.fInfo.Value.tZoneGMT;
                        add.fileInfo.vCH = metaData.fInfo.Value.vCH;
                        add.fileInfo.gs = metaData.fInfo.Value.gs;
                    }
                    else
                    {
                        //check detail. 

                        //fileInfo
                        wChange = false;
                        // When stored file info exists, the add record is dropped and every field
                        // is compared instead. An existing change.fileInfo object is reused, so
                        // values the caller already set in it remain unless this code overwrites
                        // them.
                        add.fileInfo = null;
                        if (change.fileInfo == null) change.fileInfo = new ContentsChangeInfo.ContentsFileInfoChangeInfo();
                        if (IsChange(det.fileInfo.field1, metaData.fInfo.Value.field1))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.field1 = metaData.fInfo.Value.field1;
                        }
                        if (IsChange(det.fileInfo.field2, metaData.fInfo.Value.field2))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.field2 = metaData.fInfo.Value.field2;
                        }
                        if (IsChange(det.fileInfo.field3, metaData.fInfo.Value.field3))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.field3 = metaData.fInfo.Value.field3;
                        }
                        if (IsChange(det.fileInfo.field4, metaData.fInfo.Value.field4))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.field4 = metaData.fInfo.Value.field4;
                        }
                        if (IsChange(det.fileInfo.field5, metaData.fInfo.Value.field5))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.field5 = metaData.fInfo.Value.field5;
                        }
                        if (IsChange(det.fileInfo.fileName, metaData.fInfo.Value.fileName))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.fileName = metaData.fInfo.Value.fileName;
                        }
                        // For on/off fields the metadata text is converted with ConvertOnOff
                        // first, so the comparison and the stored value both use the converted
                        // form.
                        if (IsChange(det.fileInfo.interval, ConvertOnOff(metaData.fInfo.Value.recModeInterval)))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.interval = ConvertOnOff(metaData.fInfo.Value.recModeInterval);
                        }
                        if (IsChange(det.fileInfo.loop, ConvertOnOff(metaData.fInfo.Value.recModeLoop)))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.loop = ConvertOnOff(metaData.fInfo.Value.recModeLoop);
                        }
                        if (IsChange(det.fileInfo.nextFName, metaData.fInfo.Value.nextFileName))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.nextFileName = metaData.fInfo.Value.nextFileName;
                        }
                        if (IsChange(det.fileInfo.prevFName, metaData.fInfo.Value.prevFileName))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.prevFileName = metaData.fInfo.Value.prevFileName;
                        }
                        // Here IsChange receives the stored value and the raw preST text from the
                        // metadata. The value written on a difference is the parsed date-time.
                        // recEnd and recStart below use the same pattern.
                        if (IsChange(det.fileInfo.preStart, metaData.fInfo.Value.preST))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.preStart = ParseDateTime(metaData.fInfo.Value.preST);
                        }
                        // The radar speeds are likewise compared against the raw metadata text.
                        // ConvertInt is applied only when the changed value is written.
                        if (IsChange(det.fileInfo.radOwnSpd, metaData.fInfo.Value.own))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.radOwnSpd = (decimal?)ConvertInt(metaData.fInfo.Value.own, 100);
                        }
                        if (IsChange(det.fileInfo.radTargetSpd, metaData.fInfo.Value.target))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.radTargetSpd = (decimal?)ConvertInt(metaData.fInfo.Value.target, 100);
                        }
                        if (IsChange(det.fileInfo.radUnit, metaData.fInfo.Value.unit))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.radUnit = metaData.fInfo.Value.unit;
                        }
                        if (IsChange(det.fileInfo.radSelect, metaData.fInfo.Value.ownSelect))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.radSelect = metaData.fInfo.Value.ownSelect;
                        }
                        if (IsChange(det.fileInfo.recEnd, metaData.fInfo.Value.recET))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.recEnd = ParseDateTime(metaData.fInfo.Value.recET);
                        }
                        if (IsChange(det.fileInfo.recEvent, metaData.fInfo.Value.ev))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.recEvent = metaData.fInfo.Value.ev;
                        }
                        if (IsChange(det.fileInfo.recStart, metaData.fInfo.Value.recST))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.recStart = ParseDateTime(metaData.fInfo.Value.recST);
                        }
                        if (IsChange(det.fileInfo.recDR, metaData.fInfo.Value.recDR))
                        {
                            wChange = true;
                            // On a recording-duration difference, ConvertIntNoNull is used and its
                            // result is cast to int, so recTime in the change request always
                            // receives a value.
                            change.fileInfo.optInfo.recTime = (int)ConvertIntNoNull(metaData.fInfo.Value.recDR, 32);
                        }
                        if (IsChange(det.fileInfo.shiftEnd, metaData.fInfo.Value.eTD))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.shiftEnd = metaData.fInfo.Value.eTD;
                        }
                        if (IsChange(det.fileInfo.shiftStart, metaData.fInfo.Value.sTD))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.shiftStart = metaData.fInfo.Value.sTD;
                        }
                        if (IsChange(det.fileInfo.stopEvent, metaData.fInfo.Value.stopEV))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.stopEvent = metaData.fInfo.Value.stopEV;
                        }
                        if (IsChange(det.fileInfo.timeZone, metaData.fInfo.Value.tZoneName1))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.timeZone = metaData.fInfo.Value.tZoneName1;
                        }
                        if (IsChange(det.fileInfo.timeZone2, metaData.fInfo.Value.tZoneName2))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.timeZone2 = metaData.fInfo.Value.tZoneName2;
                        }
                        if (IsChange(det.fileInfo.timeZoneGmt, metaData.fInfo.Value.tZoneGMT))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.timeZoneGmt = metaData.fInfo.Value.tZoneGMT;
                        }
                        if (IsChange(det.fileInfo.vCH, metaData.fInfo.Value.vCH))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.vCH = metaData.fInfo.Value.vCH;
                        }
                        if (IsChange(det.fileInfo.gs, metaData.fInfo.Value.gs))
                        {
                            wChange = true;
                            change.fileInfo.optInfo.gs = metaData.fInfo.Value.gs;
                        }
                        // The slot and link-source fields can only be compared when the version
                        // block exists. Without it, they are left out of the comparison entirely
                        // and never appear in the change request.
                        if (metaData.vInfo != null)
                        {
                            if (IsChange(det.fileInfo.slot1Serial, metaData.vInfo.Value.slot1Serial))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot1Serial = metaData.vInfo.Value.slot1Serial;
                            }
                            if (IsChange(det.fileInfo.slot1Card, metaData.vInfo.Value.slot1Card))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot1Card = metaData.vInfo.Value.slot1Card;
                            }
                            if (IsChange(det.fileInfo.slot2Serial, metaData.vInfo.Value.slot2Serial))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot2Serial = metaData.vInfo.Value.slot2Serial;
                            }
                            if (IsChange(det.fileInfo.slot2Card, metaData.vInfo.Value.slot2Card))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot2Card = metaData.vInfo.Value.slot2Card;
                            }
                            if (IsChange(det.fileInfo.slot3Serial, metaData.vInfo.Value.slot3Serial))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot3Serial = metaData.vInfo.Value.slot3Serial;
                            }
                            if (IsChange(det.fileInfo.slot3Card, metaData.vInfo.Value.slot3Card))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot3Card = metaData.vInfo.Value.slot3Card;
                            }
                            if (IsChange(det.fileInfo.slot4Serial, metaData.vInfo.Value.slot4Serial))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot4Serial = metaData.vInfo.Value.slot4Serial;
                            }
                            if (IsChange(det.fileInfo.slot4Card, metaData.vInfo.Value.slot4Card))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.slot4Card = metaData.vInfo.Value.slot4Card;
                            }
                            if (IsChange(det.fileInfo.linkSource, metaData.vInfo.Value.recorderSerial))
                            {
                                wChange = true;
                                change.fileInfo.optInfo.linkSource = metaData.vInfo.Value.recorderSerial;
                            }
                        }
                        // An all-equal file record leaves wChange false, so change.fileInfo is
                        // nulled and no file-info request is sent. Any difference marks the
                        // overall isChange.
                        if (!wChange)
                        {
                            change.fileInfo = null;
                        }
                        else
                        {
                            isChange = true;
                        }
                    }
                    //find first officer/last officer
                    if (metaData.fInfo.Value.officer != null)
                    {
                        // Officer entries are picked by their no text: "1" fills first and "2"
                        // fills last. Other numbers are ignored. When a number appears twice, the
                        // later entry wins because the loop keeps overwriting.
                        foreach (XMLMetaData.XMLMetaOfficerInfo officer in metaData.fInfo.Value.officer)
                        {
                            if (officer.no == "1")
                            {
                                first = officer;
                            }
                            else if (officer.no == "2")
                            {
                                last = officer;
                            }
                        }
                    }
                    // These flags record whether the stored details contain officer 1 and officer
                    // 2. They decide below whether the full officer list is rebuilt through add.
                    bool isFirstOfficer = false;
                    bool isLastOfficer = false;

                    //officer
                    if (det != null && det.officer != null)
                    {
                        //check details
                        Base.ContentsChangeInfo.ContentsOfficerChangeInfo officerChange;
                        // Each stored officer numbered 1 or 2 is compared with the matching
                        // metadata officer, and a change request is queued only when a name part
                        // or the oid differs. Stored officers with other numbers are neither
                        // changed nor deleted here. change.officer, like the other request lists,
                        // is only appended to and never created in this method, so it must already
                        // exist.
                        foreach (ContentsDetailInfo.ContentsOfcrDetail officerDet in det.officer)
                        {
                            //change officer
                            if (officerDet.no == 1)
                            {
                                wChange = false;
                                isFirstOfficer = true;
                                // A fresh request is built for each stored officer. reqInfo.no
                                // names which officer to update, and optInfo is filled only for
                                // the fields that differ.
                                officerChange = new ContentsChangeInfo.ContentsOfficerChangeInfo();
                                officerChange.reqInfo.no = 1;
                                if (IsChange(officerDet.first, first.first))
                                {
                                    wChange = true;
                                    officerChange.optInfo.first = first.first;
                                }
                                if (IsChange(officerDet.middle, first.middle))
                                {
                                    wChange = true;
                                    officerChange.optInfo.middle = first.middle;
                                }
                                if (IsChange(officerDet.last, first.last))
                                {
                                    wChange = true;
                                    officerChange.optInfo.last = first.last;
                                }
                                if (IsChange(officerDet.oid, first.oid))
                                {
                                    wChange = true;
                                    officerChange.optInfo.oid = first.oid;
                                }
                                if (wChange)
                                {
                                    isChange = true;
                                    change.officer.Add(officerChange);
                                }
                            }
                            else if (officerDet.no == 2)
                            {
                                wChange = false;
                                isLastOfficer = true;
                                officerChange = new ContentsChangeInfo.ContentsOfficerChangeInfo();
                                officerChange.reqInfo.no = 2;
                                if (IsChange(officerDet.first, last.first))
                                {
                                    wChange = true;
                                    officerChange.optInfo.first = last.first;
                                }
                                if (IsChange(officerDet.middle, last.middle))
                                {
                                    wChange = true;
                                    officerChange.optInfo.middle = last.middle;
                                }
                                if (IsChange(officerDet.last, last.last))
                                {
                                    wChange = true;
                                    officerChange.optInfo.last = last.last;
                                }
                                if (IsChange(officerDet.oid, last.oid))
                                {
                                    wChange = true;
                                    officerChange.optInfo.oid = last.oid;
                                }
                                if (wChange)
                                {
                                    isChange = true;
                                    change.officer.Add(officerChange);
                                }
                            }
                        }
                    }
                    // Unless the stored details hold both officer 1 and officer 2, the stored
                    // officers are cleared and both metadata officers are added, first and then
                    // last. Example: details with only officer 1 may queue a change for officer 1
                    // above and still reach this clear-and-add, which appends two officer entries.
                    if (det == null || det.officer == null || !isFirstOfficer || !isLastOfficer)
                    {
                        add.reqInfo.officerClear = true;
                        ContentsAddInfo.ContentsOfcrSet officerOfcrSet;
                        officerOfcrSet = new ContentsAddInfo.ContentsOfcrSet();
                        officerOfcrSet.first = first.first;
                        officerOfcrSet.middle = first.middle;
                        officerOfcrSet.last = first.last;
                        officerOfcrSet.oid = first.oid;
                        add.officer.Add(officerOfcrSet);
                        officerOfcrSet = new ContentsAddInfo.ContentsOfcrSet();
                        officerOfcrSet.first = last.first;
                        officerOfcrSet.middle = last.middle;
                        officerOfcrSet.last = last.last;
                        officerOfcrSet.oid = last.oid;
                        add.officer.Add(officerOfcrSet);
                    }

                    //gpio
                    Base.ContentsAddInfo.ContentsGPIOSet gpioAdd;
                    bool detalExist;
                    // With no stored GPIO list, the stored ports are cleared and one add entry is
                    // built per metadata port, in metadata order. If the asn list is null, the
                    // clear flag is still set and nothing is added.
                    if (det == null || det.gpio == null)
                    {
                        //create new gpio
                        add.reqInfo.gpioClear = true;

                        if (metaData.fInfo.Value.gpio.asn != null)
                        {
                            foreach (XMLMetaData.XMLMetaASNInfo gpio in metaData.fInfo.Value.gpio.asn)
                            {
                                gpioAdd = new ContentsAddInfo.ContentsGPIOSet();
                                gpioAdd.portNo = (int)ConvertIntNoNull(gpio.no, 32);
                                gpioAdd.asnEV = gpio.ev;
                                gpioAdd.name = gpio.name;
                                // portSW comes from the sw value of the whole GPIO block, so every
                                // port gets the same switch state. portOsd comes from each port's
                                // own iconSW.
                                gpioAdd.portSW = (bool)(ConvertOnOff(metaData.fInfo.Value.gpio.sw));
                                gpioAdd.portOsd = (bool)(ConvertOnOff(gpio.iconSW));
                                add.gpio.Add(gpioAdd);
                            }
                        }
                    }
                    else
                    {
                        // check detail
                        foreach (ContentsDetailInfo.ContentsGPIODetail gpioDet in det.gpio)
                        {
                            // Stored ports are reconciled against the metadata by port number. The
                            // first metadata port whose converted no equals the stored PortNo is
                            // compared field by field, and the search stops there. A stored port
                            // with no match gets a delete request.
                            detalExist = false;
                            if (metaData.fInfo.Value.gpio.asn != null)
                            {
                                foreach (XMLMetaData.XMLMetaASNInfo gpio in metaData.fInfo.Value.gpio.asn)
                                {
                                    if (gpioDet.PortNo == (int)ConvertIntNoNull(gpio.no, 32))
                                    {
                                        detalExist = true;
                                        wChange = false;
                                        ContentsChangeInfo.ContentsGPIOChangeInfo detGpioChange;
                                        detGpioChange = new ContentsChangeInfo.ContentsGPIOChangeInfo();
                                        // The change request is keyed by the stored PortNo, and
                                        // only the differing fields get values in optInfo.
                                        detGpioChange.reqInfo.portNo = gpioDet.PortNo;

                                        if (IsChange(gpioDet.asnEV, gpio.ev))
                                        {
                                            wChange = true;
                                            detGpioChange.optInfo.asnEV = gpio.ev;
                                        }
                                        if (IsChange(gpioDet.name, gpio.name))
                                        {
                                            wChange = true;
                                            detGpioChange.optInfo.name = gpio.name;
                                        }
                                        if (IsChange(gpioDet.portSW, ConvertOnOff(metaData.fInfo.Value.gpio.sw)))
                                        {
                                            wChange = true;
                                            detGpioChange.optInfo.portSW = (bool)(ConvertOnOff(metaData.fInfo.Value.gpio.sw));
                                        }
                                        if (IsChange(gpioDet.portOsd, ConvertOnOff(gpio.iconSW)))
                                        {
                                            wChange = true;
                                            detGpioChange.optInfo.portOsd = (bool)(ConvertOnOff(gpio.iconSW));
                                        }
                                        if (wChange)
                                        {
                                            isChange = true;
                                            change.gpio.Add(detGpioChange);
                                        }
                                        // Breaking here means a port number that appears twice in
                                        // the metadata is compared only against its first
                                        // occurrence.
                                        break;
                                    }

                                }
                            }
                            if (!detalExist)
                            {
                                isChange = true;
                                // A delete request carries only the port number and the delete
                                // flag, with no option fields set. It also marks isChange.
                                var gpioChange = new ContentsChangeInfo.ContentsGPIOChangeInfo();
                                gpioChange.reqInfo.portNo = gpioDet.PortNo;
                                gpioChange.reqInfo.delete = true;
                                change.gpio.Add(gpioChange);
                            }
                        }
                        // A second pass finds metadata ports with no stored counterpart and adds
                        // them, without setting gpioClear. Example: stored ports {1, 2} and
                        // metadata ports {2, 3} give a delete for 1, a field comparison for 2 and
                        // an add for 3.
                        if (metaData.fInfo.Value.gpio.asn != null)
                        {
                            //add new gpio
                            foreach (XMLMetaData.XMLMetaASNInfo gpio in metaData.fInfo.Value.gpio.asn)
                            {
                                detalExist = false;

                                foreach (ContentsDetailInfo.ContentsGPIODetail gpioDet in det.gpio)
                                {
                                    if (gpioDet.PortNo == (int)ConvertIntNoNull(gpio.no, 32))
                                    {
                                        detalExist = true;
                                        break;
                                    }
                                }

                                if (!detalExist)
                                {
                                    gpioAdd = new ContentsAddInfo.ContentsGPIOSet();
                                    gpioAdd.portNo = (int)ConvertIntNoNull(gpio.no, 32);
                                    gpioAdd.asnEV = gpio.ev;
                                    gpioAdd.name = gpio.name;
                                    gpioAdd.portSW = (bool)(ConvertOnOff(metaData.fInfo.Value.gpio.sw));
                                    gpioAdd.portOsd = (bool)(ConvertOnOff(gpio.iconSW));
                                    add.gpio.Add(gpioAdd);
                                }
                            }
                        }
                    }

                    //inputInfo
                    if (det == null || det.inputInfo == null)
                    {
                        // With no stored input list, every video input and then every audio input
                        // from the metadata is added, each tagged with its stream type. Unlike the
                        // GPIO section, no clear flag is set.
                        if (metaData.fInfo.Value.videoIn != null)
                        {
                            foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.videoIn)
                            {
                                var meta1InfoChange = new ContentsAddInfo.ContentsInputInfoSet();
                                // Input numbers come through ConvertIntNoNull and are cast to
                                // short. The sw value is copied as is, whereas the stream OSD
                                // switches further down are passed through ConvertOnOff.
                                meta1InfoChange.no = (short)ConvertIntNoNull(inInfo.no, 16);
                                meta1InfoChange.name = inInfo.name;
                                meta1InfoChange.sw = inInfo.sw;
                                meta1InfoChange.type = StreamType.Video;
                                add.inputInfo.Add(meta1InfoChange);
                            }
                        }
                        if (metaData.fInfo.Value.audioIn != null)
                        {
                            foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.audioIn)
                            {
                                var meta1InfoChange = new ContentsAddInfo.ContentsInputInfoSet();
                                meta1InfoChange.no = (short)ConvertIntNoNull(inInfo.no, 16);
                                meta1InfoChange.name = inInfo.name;
                                meta1InfoChange.sw = inInfo.sw;
                                meta1InfoChange.type = StreamType.Audio;
                                add.inputInfo.Add(meta1InfoChange);
                            }
                        }
                    }
                    else
                    {
                        // check detail
                        foreach (ContentsDetailInfo.ContentsInputInfoDetail detInput in det.inputInfo)
                        {
                            // Stored inputs hold both kinds, so reconciliation runs in two rounds.
                            // This loop handles every stored input whose type is not Audio against
                            // videoIn, and the later loop handles every one whose type is not
                            // Video against audioIn. A stored type that is neither would take part
                            // in both rounds.
                            if (detInput.type != StreamType.Audio)
                            {
                                detalExist = false;
                                if (metaData.fInfo.Value.videoIn != null)
                                {
                                    foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.videoIn)
                                    {
                                        if (detInput.no == (int)ConvertIntNoNull(inInfo.no, 32))
                                        {
                                            detalExist = true;
                                            wChange = false;
                                            // Within this round, only the number decides the
                                            // match, because the type was already fixed by the
                                            // outer test. The request keeps the stored no and type
                                            // as its key.
                                            ContentsChangeInfo.ContentsInputChangeInfo inputChange = new ContentsChangeInfo.ContentsInputChangeInfo();
                                            inputChange.reqInfo.no = detInput.no;
                                            inputChange.reqInfo.type = detInput.type;
                                            if (IsChange(detInput.name, inInfo.name))
                                            {
                                                wChange = true;
                                                inputChange.optInfo.name = inInfo.name;
                                            }
                                            if (IsChange(detInput.sw, inInfo.sw))
                                            {
                                                wChange = true;
                                                inputChange.optInfo.sw = inInfo.sw;
                                            }
                                            if (wChange)
                                            {
                                                isChange = true;
                                                change.inputInfo.Add(inputChange);
                                            }
                                            break;
                                        }
                                    }
                                }
                                // Example: if videoIn is null, every non-Audio stored input ends
                                // up here and is queued for deletion.
                                if (!detalExist)
                                {
                                    //Delete input
                                    isChange = true;
                                    Base.ContentsChangeInfo.ContentsInputChangeInfo inputChange;
                                    inputChange = new ContentsChangeInfo.ContentsInputChangeInfo();
                                    inputChange.reqInfo.no = detInput.no;
                                    inputChange.reqInfo.type = detInput.type;
                                    inputChange.reqInfo.delete = true;
                                    change.inputInfo.Add(inputChange);
                                }
                            }
                        }
                        // Video inputs whose number is absent from the stored non-Audio inputs are
                        // added as new Video entries.
                        if (metaData.fInfo.Value.videoIn != null)
                        {
                            //add new Input
                            foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.videoIn)
                            {
                                detalExist = false;

                                foreach (ContentsDetailInfo.ContentsInputInfoDetail detInput in det.inputInfo)
                                {
                                    if (detInput.no == (short)ConvertIntNoNull(inInfo.no, 16) && detInput.type != StreamType.Audio)
                                    {
                                        detalExist = true;
                                        break;
                                    }
                                }

                                if (!detalExist)
                                {
                                    var meta1InfoChange = new ContentsAddInfo.ContentsInputInfoSet();
                                    meta1InfoChange.no = (short)ConvertIntNoNull(inInfo.no, 16);
                                    meta1InfoChange.name = inInfo.name;
                                    meta1InfoChange.sw = inInfo.sw;
                                    meta1InfoChange.type = StreamType.Video;
                                    add.inputInfo.Add(meta1InfoChange);
                                }
                            }
                        }

                        // check detail
                        foreach (ContentsDetailInfo.ContentsInputInfoDetail detInput in det.inputInfo)
                        {
                            // The same reconciliation runs for audio. Stored inputs whose type is
                            // not Video are matched against audioIn by number, changed where name
                            // or sw differ, and deleted when no audio input carries their number.
                            if (detInput.type != StreamType.Video)
                            {
                                detalExist = false;
                                if (metaData.fInfo.Value.audioIn != null)
                                {
                                    foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.audioIn)
                                    {
                                        if (detInput.no == (int)ConvertIntNoNull(inInfo.no, 32))
                                        {
                                            detalExist = true;
                                            wChange = false;
                                            ContentsChangeInfo.ContentsInputChangeInfo inputChange;
                                            inputChange = new ContentsChangeInfo.ContentsInputChangeInfo();
                                            inputChange.reqInfo.no = detInput.no;
                                            inputChange.reqInfo.type = detInput.type;
                                            if (IsChange(detInput.name, inInfo.name))
                                            {
                                                wChange = true;
                                                inputChange.optInfo.name = inInfo.name;
                                            }
                                            if (IsChange(detInput.sw, inInfo.sw))
                                            {
                                                wChange = true;
                                                inputChange.optInfo.sw = inInfo.sw;
                                            }
                                            if (wChange)
                                            {
                                                isChange = true;
                                                change.inputInfo.Add(inputChange);
                                            }
                                            break;
                                        }
                                    }
                                }
                                if (!detalExist)
                                {
                                    //Delete input
                                    isChange = true;
                                    Base.ContentsChangeInfo.ContentsInputChangeInfo inputChange;
                                    inputChange = new ContentsChangeInfo.ContentsInputChangeInfo();
                                    inputChange.reqInfo.no = detInput.no;
                                    inputChange.reqInfo.type = detInput.type;
                                    inputChange.reqInfo.delete = true;
                                    change.inputInfo.Add(inputChange);
                                }
                            }
                        }
                        // Audio inputs with no stored non-Video counterpart are added. Example:
                        // stored Video 1 and Audio 1, against metadata videoIn {1, 2} and no
                        // audioIn, yield a comparison for Video 1, an add for Video 2 and a delete
                        // for Audio 1.
                        if (metaData.fInfo.Value.audioIn != null)
                        {
                            //add new Input
                            foreach (XMLMetaData.XMLMetaInInfo inInfo in metaData.fInfo.Value.audioIn)
                            {
                                detalExist = false;

                                foreach (ContentsDetailInfo.ContentsInputInfoDetail detInput in det.inputInfo)
                                {
                                    if (detInput.no == (short)ConvertIntNoNull(inInfo.no, 16) && detInput.type != StreamType.Video)
                                    {
                                        detalExist = true;
                                        break;
                                    }
                                }

                                if (!detalExist)
                                {
                                    var meta1InfoChange = new ContentsAddInfo.ContentsInputInfoSet();
                                    meta1InfoChange.no = (short)ConvertIntNoNull(inInfo.no, 16);
                                    meta1InfoChange.name = inInfo.name;
                                    meta1InfoChange.sw = inInfo.sw;
                                    meta1InfoChange.type = StreamType.Audio;
                                    add.inputInfo.Add(meta1InfoChange);
                                }
                            }
                        }
                    }

                    //streamInfo
                    if (det == null || det.streamInfo == null)
                    {
                        // Without stored streams, each metadata stream is added directly, with its
                        // OSD switches converted by ConvertOnOff and output by ConvertInt.
                        if (metaData.fInfo.Value.stream != null)
                        {
                            foreach (XMLMetaData.XMLMetaStreamInfo streamInfo in metaData.fInfo.Value.stream)
                            {
                                var streamChange = new ContentsAddInfo.ContentsStreamInfoSet();
                                streamChange.id = (short)ConvertIntNoNull(streamInfo.id, 16);
                                streamChange.osdArea = ConvertOnOff(streamInfo.osdArea);
                                streamChange.osdDate = ConvertOnOff(streamInfo.osdDate);
                                streamChange.osdGPIO = ConvertOnOff(streamInfo.osdGPIO);
                                streamChange.osdPos = streamInfo.osdPos;
                                streamChange.osdStyle = streamInfo.osdStyle;
                                streamChange.osdSW = ConvertOnOff(streamInfo.osdSW);
                                streamChange.output = (short?)ConvertInt(streamInfo.output, 16);
                                streamChange.recRate = streamInfo.recRate;
                                // The stream type text is compared with "Video" ignoring case, and
                                // anything else becomes Audio. That includes null, which
                                // String.Compare orders before any string. So "video" gives Video
                                // and "Data" gives Audio.
                                streamChange.type = (String.Compare(streamInfo.type, "Video", true) == 0 ? StreamType.Video : StreamType.Audio);
                                add.streamInfo.Add(streamChange);
                            }
                        }
                    }
                    else
                    {
                        // check detail
                        foreach (ContentsDetailInfo.ContentsStreamDetail detStream in det.streamInfo)
                        {
                            // A stored stream matches only when both its id and its type equal
                            // those of a metadata stream. The same id can therefore appear once as
                            // Video and once as Audio without one shadowing the other.
                            detalExist = false;
                            if (metaData.fInfo.Value.stream != null)
                            {
                                foreach (XMLMetaData.XMLMetaStreamInfo streamInfo in metaData.fInfo.Value.stream)
                                {
                                    if (detStream.id == (short)ConvertIntNoNull(streamInfo.id, 16))
                                    {
                                        if (detStream.type == (String.Compare(streamInfo.type, "Video", true) == 0 ? StreamType.Video : StreamType.Audio))
                                        {
                                            detalExist = true;
                                            wChange = false;
                                            ContentsChangeInfo.ContentsStreamChangeInfo streamChange;
                                            streamChange = new ContentsChangeInfo.ContentsStreamChangeInfo();
                                            streamChange.reqInfo.id = detStream.id;
                                            streamChange.reqInfo.type = detStream.type;
                                            if (IsChange(detStream.osdArea, ConvertOnOff(streamInfo.osdArea)))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdArea = ConvertOnOff(streamInfo.osdArea);
                                            }
                                            if (IsChange(detStream.osdDate, ConvertOnOff(streamInfo.osdDate)))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdDate = ConvertOnOff(streamInfo.osdDate);
                                            }
                                            if (IsChange(detStream.osdGpio, ConvertOnOff(streamInfo.osdGPIO)))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdGPIO = ConvertOnOff(streamInfo.osdGPIO);
                                            }
                                            if (IsChange(detStream.osdPos, streamInfo.osdPos))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdPos = streamInfo.osdPos;
                                            }
                                            if (IsChange(detStream.osdStyle, streamInfo.osdStyle))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdStyle = streamInfo.osdStyle;
                                            }
                                            if (IsChange(detStream.osdSW, ConvertOnOff(streamInfo.osdSW)))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.osdSW = ConvertOnOff(streamInfo.osdSW);
                                            }
                                            // output is compared using its raw metadata text. It
                                            // is converted to a nullable short only when it is
                                            // written as the new value.
                                            if (IsChange(detStream.output, streamInfo.output))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.output = (short?)ConvertInt(streamInfo.output, 16);
                                            }
                                            if (IsChange(detStream.recRate, streamInfo.recRate))
                                            {
                                                wChange = true;
                                                streamChange.optInfo.recRate = streamInfo.recRate;
                                            }
                                            if (wChange)
                                            {
                                                isChange = true;
                                                change.streamInfo.Add(streamChange);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            // A stored stream with no id-and-type match is deleted. The request
                            // carries both id and type, so only that one of two same-id streams is
                            // removed.
                            if (!detalExist)
                            {
                                isChange = true;
                                ContentsChangeInfo.ContentsStreamChangeInfo streamInfo = new ContentsChangeInfo.ContentsStreamChangeInfo();
                                streamInfo.reqInfo.id = detStream.id;
                                streamInfo.reqInfo.type = detStream.type;
                                streamInfo.reqInfo.delete = true;
                                change.streamInfo.Add(streamInfo);
                            }
                        }
                        // Metadata streams with no stored id-and-type match are added, using the
                        // same conversions as the new-list branch above.
                        if (metaData.fInfo.Value.stream != null)
                        {
                            //add 
                            foreach (XMLMetaData.XMLMetaStreamInfo streamInfo in metaData.fInfo.Value.stream)
                            {
                                detalExist = false;

                                foreach (ContentsDetailInfo.ContentsStreamDetail detStream in det.streamInfo)
                                {
                                    if (detStream.id == (short)ConvertIntNoNull(streamInfo.id, 16))
                                    {
                                        if (detStream.type == (String.Compare(streamInfo.type, "Video", true) == 0 ? StreamType.Video : StreamType.Audio))
                                        {
                                            detalExist = true;
                                            break;
                                        }
                                    }
                                }

                                if (!detalExist)
                                {
                                    var streamChange = new ContentsAddInfo.ContentsStreamInfoSet();
                                    streamChange.id = (short)ConvertIntNoNull(streamInfo.id, 16);
                                    streamChange.osdArea = ConvertOnOff(streamInfo.osdArea);
                                    streamChange.osdDate = ConvertOnOff(streamInfo.osdDate);
                                    streamChange.osdGPIO = ConvertOnOff(streamInfo.osdGPIO);
                                    streamChange.osdPos = streamInfo.osdPos;
                                    streamChange.osdStyle = streamInfo.osdStyle;
                                    streamChange.osdSW = ConvertOnOff(streamInfo.osdSW);
                                    streamChange.output = (short?)ConvertInt(streamInfo.output, 16);
                                    streamChange.recRate = streamInfo.recRate;
                                    streamChange.type = (String.Compare(streamInfo.type, "Video", true) == 0 ? StreamType.Video : StreamType.Audio);
                                    add.streamInfo.Add(streamChange);
                                }
                            }
                        }
                    }
                    //presetInfo
                    if (det == null || det.presetInfo == null)
                    {
                        // Each metadata preset number can carry several preset videos. Every video
                        // becomes its own add entry under that preset number, always typed Video.
                        if (metaData.fInfo.Value.preset != null)
                        {
                            foreach (XMLMetaData.XMLMetaPresetInfo presetInfo in metaData.fInfo.Value.preset)
                            {
                                if (presetInfo.preset != null)
                                {
                                    foreach (XMLMetaData.XMLMetaPresetVideo presetVideo in presetInfo.preset)
                                    {
                                        var presetChange = new ContentsAddInfo.ContentsPresetInfoSet();
                                        presetChange.no = (short)ConvertIntNoNull(presetInfo.no, 16);
                                        presetChange.input = (short?)ConvertInt(presetVideo.input, 16);
                                        presetChange.numinputs = (int?)ConvertInt(presetVideo.numinputs, 32);
                                        // no and output go through ConvertIntNoNull and are cast
                                        // to short, so they always get a value. input and
                                        // numinputs go through ConvertInt and may stay null.
                                        presetChange.output = (short)ConvertIntNoNull(presetVideo.output, 16);
                                        presetChange.style = presetVideo.style;
                                        presetChange.type = StreamType.Video;
                                        add.presetInfo.Add(presetChange);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // check detail
                        foreach (ContentsDetailInfo.ContentsPresetDetail detPreset in det.presetInfo)
                        {
                            detalExist = false;
                            if (metaData.fInfo.Value.preset != null)
                            {
                                foreach (XMLMetaData.XMLMetaPresetInfo presetInfo in metaData.fInfo.Value.preset)
                                {
                                    if (presetInfo.preset != null)
                                    {
                                        foreach (XMLMetaData.XMLMetaPresetVideo presetVideo in presetInfo.preset)
                                        {
                                            // A stored preset is identified by number, output and
                                            // a Video type together. Stored presets of any other
                                            // type never pass this test, so they reach the delete
                                            // request below.
                                            if (detPreset.no == (short)ConvertIntNoNull(presetInfo.no, 16) && detPreset.output == (short)ConvertIntNoNull(presetVideo.output, 16) && detPreset.type == StreamType.Video)
                                            {
                                                detalExist = true;
                                                wChange = false;
                                                ContentsChangeInfo.ContentsPresetChangeInfo presetChange;
                                                presetChange = new ContentsChangeInfo.ContentsPresetChangeInfo();
                                                presetChange.reqInfo.no = detPreset.no;
                                                presetChange.reqInfo.output = detPreset.output;
                                                presetChange.reqInfo.type = detPreset.type;
                                                // numinputs and input are converted before being
                                                // compared here, unlike the raw-text comparisons
                                                // used for the speeds and the stream output.
                                                if (IsChange(detPreset.numinputs, (int?)ConvertInt(presetVideo.numinputs, 32)))
                                                {
                                                    wChange = true;
                                                    presetChange.optInfo.numinputs = (int?)ConvertInt(presetVideo.numinputs, 32);
                                                }
                                                if (IsChange(detPreset.style, presetVideo.style))
                                                {
                                                    wChange = true;
                                                    presetChange.optInfo.style = presetVideo.style;
                                                }
                                                if (IsChange(detPreset.input, (short?)ConvertInt(presetVideo.input, 16)))
                                                {
                                                    wChange = true;
                                                    presetChange.optInfo.input = (short?)ConvertInt(presetVideo.input, 16);
                                                }
                                                if (wChange)
                                                {
                                                    isChange = true;
                                                    change.presetInfo.Add(presetChange);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!detalExist)
                            {
                                //Delete preset
                                isChange = true;
                                // The delete key repeats all three identifying parts (number, type
                                // and output), matching the way presets were matched above.
                                ContentsChangeInfo.ContentsPresetChangeInfo detPresetChange = new ContentsChangeInfo.ContentsPresetChangeInfo();
                                detPresetChange.reqInfo.no = detPreset.no;
                                detPresetChange.reqInfo.type = detPreset.type;
                                detPresetChange.reqInfo.output = detPreset.output;
                                detPresetChange.reqInfo.delete = true;
                                change.presetInfo.Add(detPresetChange);
                            }
                        }
                        // The add pass looks only at preset number and Video type, not at output.
                        // A metadata preset whose number already exists among the stored Video
                        // presets contributes no additions. Example: stored preset 1 with output
                        // 1, against metadata preset 1 with outputs 1 and 2, adds nothing for
                        // output 2.
                        if (metaData.fInfo.Value.preset != null)
                        {
                            //add 
                            foreach (XMLMetaData.XMLMetaPresetInfo presetInfo in metaData.fInfo.Value.preset)
                            {
                                detalExist = false;

                                foreach (ContentsDetailInfo.ContentsPresetDetail detPreset in det.presetInfo)
                                {
                                    if (detPreset.no == (short)ConvertIntNoNull(presetInfo.no, 16) && detPreset.type == StreamType.Video)
                                    {
                                        detalExist = true;
                                        break;
                                    }
                                }

                                if (!detalExist && presetInfo.preset != null)
                                {
                                    foreach (XMLMetaData.XMLMetaPresetVideo presetVideo in presetInfo.preset)
                                    {
                                        var presetChange = new ContentsAddInfo.ContentsPresetInfoSet();
                                        presetChange.no = (short)ConvertIntNoNull(presetInfo.no, 16);
                                        presetChange.input = (short?)ConvertInt(presetVideo.input, 16);
                                        presetChange.numinputs = (int?)ConvertInt(presetVideo.numinputs, 32);
                                        presetChange.output = (short)ConvertIntNoNull(presetVideo.output, 16);
                                        presetChange.style = presetVideo.style;
                                        presetChange.type = StreamType.Video;
                                        add.presetInfo.Add(presetChange);
                                    }
                                }
                            }
                        }
                    }
                }

                //events
                if (metaData.pInfo != null)
                {
                    // With no stored events, the stored list is cleared and every metadata event
                    // is added in metadata order.
                    bool detalExist;
                    if (det == null || det.events == null)
                    {
                        //add events
                        add.reqInfo.eventsClear = true;
                        if (metaData.pInfo != null)
                        {
                            foreach (XMLMetaData.XMLMetaPInfo pInfo in metaData.pInfo)
                            {
                                var partInfo = new ContentsAddInfo.ContentsEventSet();
                                partInfo.gpioStatus = pInfo.gStart;
                                partInfo.gpsLatitude = pInfo.gpsLatitude;
                                partInfo.gpsLongitude = pInfo.gpsLongitude;
                                partInfo.gpsOwnSpd = (decimal?)ConvertInt(pInfo.gpsOwn, 100);
                                partInfo.radOwnSpd = (decimal?)ConvertInt(pInfo.radOwn, 100);
                                partInfo.radTargetSpd = (decimal?)ConvertInt(pInfo.radTarget, 100);
                                partInfo.speedMtr = (decimal?)ConvertInt(pInfo.speed, 100);
                                // The timestamp is required. .Value is read on the parsed ts, so
                                // if parsing yields no value the read throws and the whole
                                // conversion ends in the catch block. timeSync, by contrast, may
                                // stay empty.
                                partInfo.timeStamp = ParseDateTime(pInfo.ts).Value;
                                partInfo.timeSync = ParseDateTime(pInfo.timeSync);
                                partInfo.vCH = ConvertChar(pInfo.vCH);
                                add.events.Add(partInfo);
                            }
                        }
                    }
                    else
                    {
                        //check detail 
                        foreach (ContentsDetailInfo.ContentsEventDetail evDetail in det.events)
                        {
                            // Stored events are matched to metadata events by timestamp, meaning
                            // the parsed ts must equal the stored timeStamp. The request is keyed
                            // by the stored seq, and the first matching metadata event ends the
                            // search.
                            detalExist = false;
                            ContentsChangeInfo.ContentsEventChangeInfo eventChange = new ContentsChangeInfo.ContentsEventChangeInfo();
                            foreach (XMLMetaData.XMLMetaPInfo pInfo in metaData.pInfo)
                            {
                                if (evDetail.timeStamp == ParseDateTime(pInfo.ts).Value)
                                {
                                    detalExist = true;
                                    wChange = false;
                                    eventChange.reqInfo.seq = evDetail.seq;
                                    if (IsChange(evDetail.gpioStatus, pInfo.gStart))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.gpioStatus = pInfo.gStart;
                                    }
                                    if (IsChange(evDetail.gpsLatitude, pInfo.gpsLatitude))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.gpsLatitude = pInfo.gpsLatitude;
                                    }
                                    if (IsChange(evDetail.gpsLongitude, pInfo.gpsLongitude))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.gpsLongitude = pInfo.gpsLongitude;
                                    }
                                    if (IsChange(evDetail.gpsOwnSpd, pInfo.gpsOwn))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.gpsOwnSpd = (decimal?)ConvertInt(pInfo.gpsOwn, 100);
                                    }
                                    if (IsChange(evDetail.radOwnSpd, pInfo.radOwn))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.radOwnSpd = (decimal?)ConvertInt(pInfo.radOwn, 100);
                                    }
                                    if (IsChange(evDetail.radTargetSpd, pInfo.radTarget))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.radTargetSpd = (decimal?)ConvertInt(pInfo.radTarget, 100);
                                    }
                                    if (IsChange(evDetail.speedMtr, pInfo.speed))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.speedMtr = (decimal?)ConvertInt(pInfo.speed, 100);
                                    }
                                    // The match above already required equal timestamps. This
                                    // comparison is still given the raw ts text against the stored
                                    // value, and a difference it reports rewrites the timestamp
                                    // with the parsed one.
                                    if (IsChange(evDetail.timeStamp, pInfo.ts))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.timeStamp = ParseDateTime(pInfo.ts).Value;
                                    }
                                    if (IsChange(evDetail.timeSync, pInfo.timeSync))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.timeSync = ParseDateTime(pInfo.timeSync);
                                    }
                                    if (IsChange(evDetail.vCH, pInfo.vCH))
                                    {
                                        wChange = true;
                                        eventChange.optInfo.vCH = ConvertChar(pInfo.vCH);
                                    }
                                    if (wChange)
                                    {
                                        isChange = true;
                                        change.events.Add(eventChange);
                                    }
                                    break;
                                }
                            }
                            // A stored event with no metadata event at the same timestamp is
                            // queued for deletion by seq. It reuses the request object created for
                            // it at the top of the loop.
                            if (!detalExist)
                            {
                                isChange = true;
                                eventChange.reqInfo.seq = evDetail.seq;
                                eventChange.reqInfo.delete = true;
                                change.events.Add(eventChange);
                            }
                        }
                        // Metadata events whose timestamp is absent from the stored events are
                        // added. Example: stored events at t1 and t2 against metadata events at t2
                        // and t3 give a delete for t1, a comparison for t2 and an add for t3.
                        foreach (XMLMetaData.XMLMetaPInfo pInfo in metaData.pInfo)
                        {
                            detalExist = false;
                            foreach (ContentsDetailInfo.ContentsEventDetail evDetail in det.events)
                            {
                                if (evDetail.timeStamp == ParseDateTime(pInfo.ts).Value)
                                {
                                    detalExist = true;
                                    break;
                                }
                            }
                            if (!detalExist)
                            {
                                var evAdd = new ContentsAddInfo.ContentsEventSet();
                                evAdd.gpioStatus = pInfo.gStart;
                                evAdd.gpsLatitude = pInfo.gpsLatitude;
                                evAdd.gpsLongitude = pInfo.gpsLongitude;
                                evAdd.gpsOwnSpd = (decimal?)ConvertInt(pInfo.gpsOwn, 100);
                                evAdd.radOwnSpd = (decimal?)ConvertInt(pInfo.radOwn, 100);
                                evAdd.radTargetSpd = (decimal?)ConvertInt(pInfo.radTarget, 100);
                                evAdd.speedMtr = (decimal?)ConvertInt(pInfo.speed, 100);
                                evAdd.timeStamp = ParseDateTime(pInfo.ts).Value;
                                evAdd.timeSync = ParseDateTime(pInfo.timeSync);
                                evAdd.vCH = ConvertChar(pInfo.vCH);
                                add.events.Add(evAdd);
                            }
                        }
                    }
                }

                //caseFile
                if (metaData.becInfo != null && metaData.becInfo.Value.caseFileID != null)
                {
                    // Case files are processed only when the metadata carries a case-file block
                    // with a non-null ID list. Otherwise, stored case files are left untouched.
                    bool detalExist;
                    if (det == null || det.casefile == null)
                    {
                        //create new
                        foreach (string caseFileId in metaData.becInfo.Value.caseFileID)
                        {
                            // With no stored case files, every ID text from the metadata becomes
                            // an add entry, and no clear flag is set.
                            add.caseFileNumber.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFileId));
                        }
                    }
                    else
                    {
                        //check detail 
                        foreach (ContentsDetailInfo.ContentsCaseFileDetail detail in det.casefile)
                        {
                            // A stored case file is kept when some metadata ID, converted with
                            // ConvertIntNoNull and cast to int, equals its caseFileID. Otherwise
                            // it is queued for deletion by that ID.
                            detalExist = false;
                            foreach (string strCF in metaData.becInfo.Value.caseFileID)
                            {
                                if (detail.caseFileID == (int)ConvertIntNoNull(strCF, 32))
                                {
                                    detalExist = true;
                                    break;
                                }
                            }
                            if (!detalExist)
                            {
                                isChange = true;
                                ContentsChangeInfo.ContentsCaseFileChangeInfo casechange = new ContentsChangeInfo.ContentsCaseFileChangeInfo();
                                casechange.reqInfo.caseFileID = detail.caseFileID;
                                casechange.reqInfo.delete = true;
                                change.caseFile.Add(casechange);
                            }
                        }
                        // After the deletions, every metadata ID is added, not just the unmatched
                        // ones. IDs that matched a stored case file also appear in
                        // add.caseFileNumber.
                        foreach (string caseFileId in metaData.becInfo.Value.caseFileID)
                        {
                            add.caseFileNumber.Add(new ContentsAddInfo.ContentsCaseFileSet(caseFileId));
                        }
                    }
                }

                // timeZone and timeDiff are replaced only when the file-info block exists and
                // holds a non-empty value; otherwise the caller's values pass through. Example: an
                // empty tZoneGMT leaves timeDiff as passed in, while a non-empty tZoneName1 still
                // updates timeZone.
                timeZone = metaData.fInfo.HasValue && !string.IsNullOrEmpty(metaData.fInfo.Value.tZoneName1) ? metaData.fInfo.Value.tZoneName1 : timeZone;
                timeDiff = metaData.fInfo.HasValue && !string.IsNullOrEmpty(metaData.fInfo.Value.tZoneGMT) ? metaData.fInfo.Value.tZoneGMT : timeDiff;
                // Success is reported whether or not any difference was found, so callers learn
                // the outcome from the contents of add and change.
                return BesErrorID.ErrorSuccess;
            }
            catch (Exception e)
            {
                //いかなる個所での問題が発生してもエラーが戻されればOKとする。
                BesOutputLog.OutputElseEventLog(BesOutputLog.StringList(BesOutputLog.StringFormat("<RES>BESExtendServerClass.ForBEC.CannotConvertFromMeta", metaPath[0]), e.Message), false);
                // Whatever failed inside the try block, the first metadata path and the exception
                // message are logged, and the generic conversion error is returned in place of any
                // partial result.
                return BesErrorID.ErrorGenericCntChg;
            }
        }
        #endregion
    }
}
