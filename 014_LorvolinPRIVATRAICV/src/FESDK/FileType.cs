namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Kinds of list files; USER01 to USER16 are user lists, and their order sets their values.
    /// </summary>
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
        /// <summary>フィールド名とその既定属性(名称・入出力・記録・機能)のファイル</summary>
        FieldData,
        DefAttrPname,
        DefAttrIO,
        DefAttrRec,
        DefAttrFunc
    }
}
