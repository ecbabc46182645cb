/*
 * File kinds from WOFFICER = 0 to USER16 = 22, then PERMISSION = 23. The trailing names add no new
 * values; they only alias existing ones.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    public enum FileType
    {
        WOFFICER,
        CLASSIFY,
        WVEHICLEID,
        WAREA,
        WSHIFT,
        WUNIT,
        WAGENCY,
        USER01,
        USER02,
        USER03,
        USER04,
        USER05,
        USER06,
        USER07,
        USER08,
        USER09,
        USER10,
        USER11,
        USER12,
        USER13,
        USER14,
        USER15,
        USER16,
        /// <summary>ユーザー権限リスト</summary>
        PERMISSION,
        // BEが5項目リスト(wagency/wunit/wshift/warea/wsource.txt)を順に送るときの呼び名
        FieldData = WAGENCY,
        /// <summary>
        /// Like FieldData, which is WAGENCY (6), these are aliases: DefAttrPname is WUNIT (5),
        /// DefAttrIO is WSHIFT (4), DefAttrRec is WAREA (3) and DefAttrFunc is WVEHICLEID (2).
        /// </summary>
        DefAttrPname = WUNIT,
        DefAttrIO = WSHIFT,
        DefAttrRec = WAREA,
        DefAttrFunc = WVEHICLEID
    }
}
