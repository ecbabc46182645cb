using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using ICVNetworkSDK;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Returns bool so the caller can tell the reader whether to go on; what true or false means is
    /// left to the handler.
    /// </summary>
    public delegate bool DBReadHandler(object sender, ReadDBArgs e);

    /// <summary>
    /// The arguments are passed by ref so the handler can fill in or replace the query on the
    /// caller's own instance.
    /// </summary>
    public delegate bool GetSQLQuery(object sender, ref GetQueryArgs e);

    /// <summary>
    /// Base contract for every manager, which also owns a connection and so must be disposed. Set
    /// the query handler and database info before any call that reaches the database.
    /// </summary>
    public interface IBaseManager : IDisposable
    {
        /// <summary>ユーザID取得/確認用　主にロギング用</summary>
        long ProcessUserID { get; set; }
        /// <summary>SQL取得用ハンドラ</summary>
        GetSQLQuery Query { set; }
        /// <summary>トランザクションが指定してあるか</summary>
        bool IsManualTransaction { get; }
        /// <summary>コネクションタイムアウト取得セット用プロパティ</summary>
        int Timeout { get; set; }
        /// <summary>処理続行有効フラグ</summary>
        bool ProcessContinue { get; set; }
        /// <summary>DB接続情報セット</summary>
        BesErrorID SetDBInfo(string hostName, int port);
    }

    /// <summary>
    /// Each value is its own bit so values can be combined, even without a Flags attribute. The
    /// short base type leaves room up to bit 14 before the sign bit. The later values are written
    /// in decimal (256 is 0x0100, 512 is 0x0200), so keep new ones powers of two.
    /// </summary>
    public enum DriveAttribute : short
    {
        /// <summary>何もない</summary>
        Nothing = 0x0000,
        /// <summary>
        /// This is the lowest single bit and is part of AllDrive. It is absent from LibraryTypeAll,
        /// so a library-type test does not match it.
        /// </summary>
        ContentsInBox = 0x0001,
        /// <summary>ワークドライブ</summary>
        Library = 0x0002,
        /// <summary>バックアップドライブ</summary>
        Archive = 0x0004,
        /// <summary>無効ドライブ</summary>
        Invalid = 0x0008,
        /// <summary>BES操作ログドライブ</summary>
        FELog = 0x0010,
        /// <summary>バー（運用エラー）ログドライブ</summary>
        ErrLog = 0x0020,

        /// <summary>モジュール格納用（片側書き込み）</summary>
        Module = 0x0040,
        /// <summary>一時作業用共有ドライブダイレクトVerify用</summary>
        Temporary = 0x0080,
        /// <summary>管理対象外一時ドライブ</summary>
        Unmanaged = 256,
        /// <summary>削除対象一時ドライブ</summary>
        Deleted = 512,
        /// <summary>ワーク or バックアップ</summary>
        LibraryTypeAll = Library | Archive,
        /// <summary>全ドライブ</summary>
        AllDrive = ContentsInBox | Library | Archive | Invalid | FELog | ErrLog | Module,
        /// <summary>Folder watched for automatic add to library</summary>
        Source = 0x0400,
        /// <summary>Drive that takes rolled-over contents</summary>
        Rollover = 0x0800,
        // Other names the callers use for the drives above.
        VideoInbox = ContentsInBox,
        ContentsInNet = Invalid,
        InvalidArea = Invalid,
        SmartCloud = Invalid,
        Log = FELog,
        Record = Library,
        Capture = Library,
        ContentsInShelf = Archive,
        UseArchiving = Archive,
        CacheDrive = Temporary,
        Simple = Nothing,
        LibraryGroup = LibraryTypeAll,
        AllConstraintDrive = AllDrive,
        DA_DeleteType_Normal = Library,
        DA_DeleteType_Magnum = Archive,
        DA_DeleteType_Clear = Unmanaged,
        DA_DeleteType_Complete = Deleted,
    }
    /// <summary>
    /// ドライブ状態
    /// </summary>
    public enum DriveStatus
    {
        /// <summary>運用中</summary>
        Active = 0,
        /// <summary>無効</summary>
        Disable = 1,
        Valid = Active,
    }

    /// <summary>
    /// ディスクの削除方法
    /// </summary>
    public enum DeletionMethod
    {
        /// <summary>論理削除!</summary>
        Normal = 0,
        /// <summary>物理削除</summary>
        Complete = 1,
    }

    #region ActiveDirectory 関連
    /// <summary>
    /// Holds the users and groups read from the directory, both as lists and keyed by name. Connect
    /// before reading, and dispose to release the directory session.
    /// </summary>
    public interface IActiveDirectory : IDisposable
    {
        /// <summary>
        /// Count and the indexer below act on the fetched user entries.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// This setter swaps the whole list. Whether the dictionary views follow is up to the
        /// implementer, so set lists and dictionaries together.
        /// </summary>
        List<UserInfoAD> ADUserInfo { get; set; }

        /// <summary>
        /// Keyed by string, so two entries with the same key cannot both be held here even if the
        /// list has both.
        /// </summary>
        Dictionary<string, UserInfoAD> ADUserInfoDictionary { get; }
        /// <summary>
        /// Group entries use the same UserInfoAD type as users. Only the property they come from
        /// tells them apart.
        /// </summary>
        List<UserInfoAD> ADGroupInfo { get; set; }
        /// <summary>
        /// Groups keyed by name, alongside ADGroupInfo.
        /// </summary>
        Dictionary<string, UserInfoAD> ADGroupInfoDictionary { get; }
        /// <summary>
        /// Index range is 0 to Count - 1. Out-of-range behaviour is up to the implementer.
        /// </summary>
        UserInfoAD this[int index] { get; }
        /// <summary>
        /// Both values are returned through out parameters, so the caller gets no separate success
        /// flag.
        /// </summary>
        void GetDomainUserInfo(out string domainName, out string loginUserName);
        //Active Directory に接続し、ユーザ および  グループ 情報の取得
        bool ConnectActiveDirectory(string domain, string userName, string password, bool bSSL);

        //ユーザ、グループ情報を取得する
        bool GetActiveDirectoryInfo(ADSIFilter adsiFilter);

        //DomainControlerのホスト名を取得する
        string GetDomainControlServerName(string serviceName);
        /// <summary>
        /// memberOflist is a set, so a group named twice is only mapped once.
        /// </summary>
        void MapUserToAllGroups(UserInfoAD user, HashSet<string> memberOflist);
        /// <summary>
        /// ユーザアカウントチェック
        /// ・有効性チェック（AD接続可／名前＆パスワード認証可）
        /// ・システム管理者グループ存在チェック
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="useWindowsCredential">WindowsOSに登録されているユーザを利用するか</param>
        /// <param name="errorCode">（ProvessResult==ErrorServerNoallowの場合のみ有効）エラー理由判定用のAD独自コードが設定される</param>
        /// <returns>共通Result型</returns>
        bool CheckValidityWithActiveDirectory(string domain, string userName, string password, bool useWindowsCredential, out int errorCode);

        /// <summary>
        /// ADSIエラーコードから、サーバダウン系のエラーかを判定
        /// </summary>
        bool IsServerDown(int errorCode);
    }
    #endregion

    /// <summary>
    /// DVDバーン用：DVDドライブ状態
    /// </summary>
    public enum DVDBurnDeviceState
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered from 0 in order (Unknown is 0,
        /// TrayOpen is 5). Inserting a member shifts every later number.
        /// </summary>
        Unknown,                        // Device is in unknown state
        /// <summary>
        /// Busy and InUse are separate states, and callers may treat them differently.
        /// </summary>
        Busy,                           // Device is busy
        /// <summary>
        /// Kept distinct from Busy.
        /// </summary>
        InUse,                          // Device is in use
        /// <summary>
        /// This is about the drive, not the medium. DVDBurnMediaState.NotPresent reports the
        /// medium.
        /// </summary>
        MediaNotPresent,                // Medium is not present
        /// <summary>
        /// Only this state means the drive itself can take a job.
        /// </summary>
        Ready,                          // Device is ready
        /// <summary>
        /// An open tray is reported apart from an empty tray.
        /// </summary>
        TrayOpen,                       // Tray is open
    };

    /// <summary>
    /// DVDバーン用：DVDメディア状態
    /// </summary>
    public enum DVDBurnMediaState
    {
        /// <summary>
        /// Numbered from 0 in declaration order, with Incompatible as 0. The order here is not the
        /// same as DVDBurnDeviceState, so never cast between the two enums.
        /// </summary>
        Incompatible,                    // Medium is incompatible with the drive
        /// <summary>
        /// Same meaning as DVDBurnDeviceState.MediaNotPresent but a different number (1 here, 3
        /// there).
        /// </summary>
        NotPresent,                      // Medium is not present
        /// <summary>
        /// Ready is 2 here but 4 in DVDBurnDeviceState.
        /// </summary>
        Ready,                           // Medium is ready
        /// <summary>
        /// Unknown is 3 here, not 0.
        /// </summary>
        Unknown,                         // Medium is in unknown state
        /// <summary>
        /// Reported when the medium is inserted the wrong side up.
        /// </summary>
        UpsideDown,                      // Medium is upside down
        /// <summary>
        /// A write-protected medium can be present and still not be writable.
        /// </summary>
        WriteProtected,                  // Medium is in write protected state
    };

    /// <summary>
    /// DVDバーン用：メディアタイプの定義
    /// </summary>
    public enum DVDBurnMediaType
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid medium type and shows a value that was never set.
        /// </summary>
        BDR = 1,                        // Blue-ray R
        /// <summary>
        /// Rewritable Blu-ray.
        /// </summary>
        BDRE = 2,                       // Blue-ray RE
        /// <summary>
        /// Read-only Blu-ray.
        /// </summary>
        BDROM = 3,                      // Blue-ray ROM
        /// <summary>
        /// Write-once CD.
        /// </summary>
        CDDashR = 4,                     // CD-R medium
        /// <summary>
        /// Rewritable CD.
        /// </summary>
        CDDashRW = 5,                    // CD-RW medium
        /// <summary>
        /// CD-RAM medium.
        /// </summary>
        CDRAM = 6,                       // CD-RAM medium
        /// <summary>
        /// Read-only CD.
        /// </summary>
        CDROM = 7,                      // CD-ROM medium
        /// <summary>
        /// Has no trailing comment but keeps slot 8, so the DVD values that follow stay fixed.
        /// </summary>
        DLT = 8,
        /// <summary>
        /// Write-once DVD-R.
        /// </summary>
        DVDDashR = 9,                    // DVD-R medium
        /// <summary>
        /// The authoring variant of DVD-R has its own number.
        /// </summary>
        DVDDashRForAuthoring = 10,      // DVD-R for Authoring
        /// <summary>
        /// Rewritable DVD-RW.
        /// </summary>
        DVDDashRW = 11,                  // DVD-RW medium
        /// <summary>
        /// Write-once DVD+R.
        /// </summary>
        DVDPlusR = 12,                   // DVD+R medium
        /// <summary>
        /// Rewritable DVD+RW.
        /// </summary>
        DVDPlusRW = 13,                  // DVD+RW medium
        /// <summary>
        /// DVD-RAM medium.
        /// </summary>
        DVDRAM = 14,                     // DVD-RAM medium
        /// <summary>
        /// Read-only DVD.
        /// </summary>
        DVDROM = 15,                     // DVD-ROM medium
        NotPresent = 16,                 // Medium is not present
        DVDQflix = 16,                 // Medium is DVD-Qflix
        /// <summary>
        /// The Pro variant of DVD-Qflix.
        /// </summary>
        DVDQflixPro = 17,                 // Medium is DVD-Qflix(Pro)
        /// <summary>
        /// The highest value. A new member needs a number above 18.
        /// </summary>
        Unknown = 18,                   // Medium is in unknown state
    };

    /// <summary>
    /// ダイレクトドロー設定定義
    /// DirectDraw スイッチ設定
    /// </summary>
    [Flags]
    public enum DirectDrawSwitches
    {
        /// <summary>何の設定もしない</summary>
        None = 0,
        /// <summary>
        /// Single-bit switches run from 0x0001 to 0x0080, and the composite values below OR them
        /// together.
        /// </summary>
        DCIPS = 0x0001,
        /// <summary>
        /// Part of Primary together with DCIPS.
        /// </summary>
        PS = 0x0002,
        /// <summary>
        /// Each surface kind (overlay, offscreen, flip) has an RGB bit and a YUV bit.
        /// </summary>
        RGBOVR = 0x0004,
        /// <summary>
        /// The YUV side of the overlay pair.
        /// </summary>
        YUVOVR = 0x0008,
        /// <summary>
        /// The RGB side of the offscreen pair.
        /// </summary>
        RGBOFF = 0x0010,
        /// <summary>
        /// The YUV side of the offscreen pair.
        /// </summary>
        YUVOFF = 0x0020,
        /// <summary>
        /// The RGB side of the flip pair.
        /// </summary>
        RGBFLP = 0x0040,
        /// <summary>
        /// The highest single bit. All must be widened if a bit is added above it.
        /// </summary>
        YUVFLP = 0x0080,
        /// <summary>
        /// The OR of all eight bits, which is 0x00FF.
        /// </summary>
        All = DCIPS | PS | RGBOVR | YUVOVR | RGBOFF | YUVOFF | RGBFLP | YUVFLP,
        /// <summary>
        /// YUV overlay, offscreen and flip together: 0x08 | 0x20 | 0x80 = 0xA8.
        /// </summary>
        YUV = YUVOVR | YUVOFF | YUVFLP,
        /// <summary>
        /// RGB overlay, offscreen and flip together: 0x04 | 0x10 | 0x40 = 0x54.
        /// </summary>
        RGB = RGBOVR | RGBOFF | RGBFLP,
        /// <summary>
        /// 0x01 | 0x02 = 0x03. YUV, RGB and Primary together make up All.
        /// </summary>
        Primary = DCIPS | PS,
    }
    #region MediaFoundationEncoderAgent 関連

    /// <summary>
    /// DirectShow filter interface. The GUID must match the native interface ID, and the methods
    /// must stay in the native vtable order. Reordering or inserting a method calls the wrong slot.
    /// </summary>
    [ComImport, Guid("56a86895-0ad4-11ce-b03a-0020af0ba770"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBaseFilter
    {
        /// <summary>
        /// With PreserveSig the HRESULT comes back as an int and no exception is thrown, so every
        /// caller must check the result itself.
        /// </summary>
        [PreserveSig]
        int GetClassID([Out] out Guid pClassID);
        /// <summary>
        /// Returns the HRESULT.
        /// </summary>
        [PreserveSig]
        int Stop();
        /// <summary>
        /// Returns the HRESULT.
        /// </summary>
        [PreserveSig]
        int Pause();
        /// <summary>
        /// tStart is a DirectShow reference time, in 100-nanosecond units.
        /// </summary>
        [PreserveSig]
        int Run(long tStart);
        /// <summary>
        /// The timeout is in milliseconds, and filtState is the native filter state as an int.
        /// </summary>
        [PreserveSig]
        int GetState(int dwMilliSecsTimeout, out int filtState);
        /// <summary>
        /// Passing null is how DirectShow runs a filter without a clock.
        /// </summary>
        [PreserveSig]
        int SetSyncSource([In] IReferenceClock pClock);
        /// <summary>
        /// The clock interface comes back as an out parameter.
        /// </summary>
        [PreserveSig]
        int GetSyncSource(out IReferenceClock pClock);
        /// <summary>
        /// The caller must release the returned enumerator.
        /// </summary>
        [PreserveSig]
        int EnumPins(out IEnumPins ppEnum);
        /// <summary>
        /// Id is marshalled as a wide string, matching the native LPCWSTR.
        /// </summary>
        [PreserveSig]
        int FindPin([In, MarshalAs(UnmanagedType.LPWStr)] string Id, out IPin ppPin);
        /// <summary>
        /// The returned FilterInfo carries a graph reference that the caller must release.
        /// </summary>
        [PreserveSig]
        int QueryFilterInfo(out FilterInfo pInfo);
        /// <summary>
        /// pName is marshalled as LPWStr.
        /// </summary>
        [PreserveSig]
        int JoinFilterGraph([In] IFilterGraph pGraph, [In, MarshalAs(UnmanagedType.LPWStr)] string pName);
        /// <summary>
        /// The vendor string is marshalled as LPWStr and may be absent for filters without vendor
        /// info.
        /// </summary>
        [PreserveSig]
        int QueryVendorInfo([MarshalAs(UnmanagedType.LPWStr)] out string pVendorInfo);
    }

    /// <summary>
    /// ASF writer configuration interface. The GUID and vtable order must match the native
    /// interface.
    /// </summary>
    [ComImport, ComVisible(true), Guid("45086030-F7E4-486a-B504-826BB5792A3B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfigAsfWriter
    {
        /// <summary>
        /// Every method here returns the HRESULT as an int because of PreserveSig.
        /// </summary>
        [PreserveSig]
        int ConfigureFilterUsingProfileId([In] uint dwProfileId);
        /// <summary>
        /// Returns the current profile ID through an out parameter.
        /// </summary>
        [PreserveSig]
        int GetCurrentProfileId(out uint pdwProfileId);
        /// <summary>
        /// LPStruct passes the Guid by pointer, as the native signature expects.
        /// </summary>
        [PreserveSig]
        int ConfigureFilterUsingProfileGuid([In, MarshalAs(UnmanagedType.LPStruct)] Guid guidProfile);
        /// <summary>
        /// Returns the current profile GUID through an out parameter.
        /// </summary>
        [PreserveSig]
        int GetCurrentProfileGuid(out Guid pProfileGuid);
        /// <summary>
        /// Configures the writer from a profile object instead of an ID or GUID.
        /// </summary>
        [PreserveSig]
        int ConfigureFilterUsingProfile([In] IWMProfile pProfile);
        /// <summary>
        /// The returned profile is a COM object, and the caller owns the reference.
        /// </summary>
        [PreserveSig]
        int GetCurrentProfile(out IWMProfile ppProfile);
        /// <summary>
        /// The bool is marshalled as a 4-byte Win32 BOOL, as set by the MarshalAs attribute.
        /// </summary>
        [PreserveSig]
        int SetIndexMode([In, MarshalAs(UnmanagedType.Bool)] bool bIndexFile);
        /// <summary>
        /// Reads the index mode back through an out parameter.
        /// </summary>
        [PreserveSig]
        int GetIndexMode([MarshalAs(UnmanagedType.Bool)] out bool pbIndexFile);
    }

    #endregion
}
