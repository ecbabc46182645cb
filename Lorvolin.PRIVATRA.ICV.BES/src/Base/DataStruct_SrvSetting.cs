using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region  カテゴリ
    /// <summary>
    /// カテゴリ情報（変更）データ格納クラス(クラス名アンダースコア不要)
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyChangeInfo
    {
        /// <summary>
        /// 必須項目
        /// </summary>
        public ClassifyChangeInfoReq reqInfo = new ClassifyChangeInfoReq();
        /// <summary>
        /// オプション項目
        /// </summary>
        public ClassifyChangeInfoOpt optInfo = new ClassifyChangeInfoOpt();

        /// <summary>
        /// カテゴリー基本情報（変更）データ格納クラス（必須項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyChangeInfoReq
        {
            /// <summary>
            /// カテゴリーID
            /// </summary>
            public int classifyID;
        }

        /// <summary>
        /// カテゴリー基本情報（変更）データ格納クラス（オプション項目）（Nullable項目については略）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyChangeInfoOpt
        {
            /// <summary>
            /// カテゴリ名称
            /// </summary>
            public string name;
            /// <summary>
            /// カテゴリ備考
            /// </summary>
            public string note;
            /// <summary>
            /// 番号要否の有り無しを指定します。
            /// </summary>
            public bool? cfnRequired;
            /// <summary>
            /// 番号フォーマットを指定します。
            /// </summary>
            public string cfnFormat;
            /// <summary>
            /// 番号の記入例を指定します。
            /// </summary>
            public string cfnExample;
            /// <summary>
            /// 番号説明を指定します。
            /// </summary>
            public string cfnDescription;
            /// <summary>
            /// 特別なカテゴリであることを示すフラグ。
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public bool? isDefault;
            /// <summary>
            /// メディア書込み順序
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? offloadOrder;
        }
    }

    /// <summary>
    /// カテゴリ検索パラメータ情報データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifySearchParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
        /// <summary>
        /// カテゴリID
        /// </summary>
        public Int32? classifyID;
        /// <summary>
        /// カテゴリ名称
        /// </summary>
        public string name;
        /// <summary>
        /// カテゴリ備考
        /// </summary>
        public string note;
        /// <summary>
        /// 照合レベル	Collate Optionsの列挙体で指定する。
        /// </summary>
        public StringCollate collate;
        /// <summary>
        /// 特別なカテゴリであることを示すフラグ。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public bool? isDefault;
    }

    /// <summary>
    /// カテゴリ検索結果データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifySearchResult
    {
        /// <summary>
        /// カテゴリ情報リスト
        /// </summary>
        public List<ClassifyDetailInfo> info = new List<ClassifyDetailInfo>();
    }

    /// <summary>
    /// カテゴリ詳細情報格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyDetailInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;
        /// <summary>
        /// カテゴリID
        /// </summary>
        public Int32 classifyID;
        /// <summary>
        /// カテゴリ名称
        /// </summary>
        public string name;
        /// <summary>
        /// カテゴリ備考
        /// </summary>
        public string note;
        /// <summary>
        /// 挿入日付
        /// </summary>
        public DateTime insertDate;
        /// <summary>
        /// 番号要否の有り無しを指定します。
        /// </summary>
        public bool? cfnRequired;
        /// <summary>
        /// 番号フォーマットを指定します。
        /// </summary>
        public string cfnFormat;
        /// <summary>
        /// 番号の記入例を指定します。
        /// </summary>
        public string cfnExample;
        /// <summary>
        /// 番号説明を指定します。
        /// </summary>
        public string cfnDescription;
        /// <summary>
        /// 特別なカテゴリであることを示すフラグ。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public bool? isDefault;
        /// <summary>
        /// メディア書込み順序
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public int? offloadOrder;
    }
    #endregion カテゴリ
    #region カテゴリパターン
    /// <summary>
    /// カテゴリパターン作成データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternSet
    {
        /// <summary>
        /// 必須項目
        /// </summary>
        public ClassifyPatternSetReq reqInfo = new ClassifyPatternSetReq();
        /// <summary>
        /// オプション項目
        /// </summary>
        public ClassifyPatternSetOpt optInfo = new ClassifyPatternSetOpt();

        /// <summary>
        /// カテゴリーパターン作成データ格納クラス（必須項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternSetReq
        {
            /// <summary>
            /// カテゴリーパターン名称
            /// </summary>
            public string name;
            /// <summary>
            /// 他PCへの共有
            /// </summary>
            public bool share;
            /// <summary>
            /// 紐付けされるカテゴリID配列
            /// </summary>
            public List<Int32> classifyID = new List<Int32>();
        }
        /// <summary>
        /// カテゴリーパターン作成データ格納クラス（オプション項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternSetOpt
        {
            /// <summary>
            /// カテゴリーパターン備考
            /// </summary>
            public string note;
        }
    }
    /// <summary>
    /// カテゴリーパターン削除データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternDel
    {
        /// <summary>
        /// カテゴリーパターンID
        /// </summary>
        public Int32 cPatternID;
    }

    /// <summary>
    /// カテゴリーパターン変更データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternChangeInfo
    {
        /// <summary>
        /// 必須項目
        /// </summary>
        public ClassifyPatternChangeInfoReq reqInfo = new ClassifyPatternChangeInfoReq();
        /// <summary>
        /// オプション項目
        /// </summary>
        public ClassifyPatternChangeInfoOpt optInfo = new ClassifyPatternChangeInfoOpt();

        /// <summary>
        /// カテゴリーパターン変更データ格納クラス（必須項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternChangeInfoReq
        {
            /// <summary>
            /// カテゴリーパターンID
            /// </summary>
            public Int32 cPatternID;
        }
        /// <summary>
        /// カテゴリーパターン変更データ格納クラス（オプション項目 Nullable項目については略）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternChangeInfoOpt
        {
            /// <summary>
            /// カテゴリーパターン名称
            /// </summary>
            public string name;
            /// <summary>
            /// カテゴリーパターン備考
            /// </summary>
            public string note;
            /// <summary>
            /// 他PCへの共有
            /// </summary>
            public bool? share;
            /// <summary>
            /// 削除対象カテゴリID配列
            /// </summary>
            public List<Int32> delClassifyID = new List<Int32>();
            /// <summary>
            /// 追加対象カテゴリID配列
            /// </summary>
            public List<Int32> addClassifyID = new List<Int32>();
        }
    }

    /// <summary>
    /// カテゴリーパターン検索パラメータ情報データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternSearchParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
        /// <summary>
        /// カテゴリーパターンID
        /// </summary>
        public Int32? cPatternID;
        /// <summary>
        /// カテゴリーパターン名称
        /// </summary>
        public string name;
        /// <summary>
        /// カテゴリーパターン備考
        /// </summary>
        public string note;
        /// <summary>
        /// 他PCへの共有
        /// </summary>
        public bool? share;
        /// <summary>
        /// 機器MachineID 機器からの要求時必須
        /// </summary>
        public Int32? machineID;
        /// <summary>
        /// 機器GroupID 機器からの要求時必須
        /// </summary>
        public Int32? groupID;
        /// <summary>
        /// 検索文字列レベル
        /// </summary>
        public StringCollate collate;
    }

    /// <summary>
    /// カテゴリーパターン検索結果データ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternSearchResult
    {
        /// <summary>
        /// カテゴリーパターン情報リスト
        /// </summary>
        public List<ClassifyPatternDetailInfo> info = new List<ClassifyPatternDetailInfo>();
    }

    /// <summary>
    /// カテゴリーパターン詳細情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternDetailInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;
        /// <summary>
        /// カテゴリーパターンID
        /// </summary>
        public Int32 cPatternID;
        /// <summary>
        /// カテゴリーパターン名称
        /// </summary>
        public string name;
        /// <summary>
        /// カテゴリーパターン備考
        /// </summary>
        public string note;
        /// <summary>
        /// 他PCへの共有
        /// </summary>
        public bool share;
        /// <summary>
        /// CntInsertDate
        /// </summary>
        public DateTime insertDate;
        /// <summary>
        /// カテゴリーID配列
        /// </summary>
        public List<Int32> classifID = new List<Int32>();
    }

    /// <summary>
    /// カテゴリーパターンメンバー紐付けデータ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternBelongHW
    {
        /// <summary>
        /// 必須項目
        /// </summary>
        public ClassifyPatternBelongHWReq reqInfo = new ClassifyPatternBelongHWReq();
        /// <summary>
        /// オプション項目
        /// </summary>
        public ClassifyPatternBelongHWOpt optInfo = new ClassifyPatternBelongHWOpt();

        /// <summary>
        /// カテゴリーパターンメンバー紐付けデータ格納クラス（必須項目)
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternBelongHWReq
        {
            /// <summary>
            /// カテゴリーパターンID
            /// </summary>
            public Int32 cPatternID;
        }
        /// <summary>
        /// カテゴリーパターンメンバー紐付けデータ格納クラス（オプション項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternBelongHWOpt
        {
            /// <summary>
            /// 削除するメンバーのID
            /// </summary>
            public List<Int32> delMachineID = new List<int>();
            /// <summary>
            /// 追加するメンバーのID
            /// </summary>
            public List<Int32> addMachineID = new List<int>();
        }
    }

    /// <summary>
    /// カテゴリーパターングループ紐付けデータ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyPatternBelongHWGroup
    {
        /// <summary>
        /// 必須項目
        /// </summary>
        public ClassifyPatternBelongHWGroupReq reqInfo = new ClassifyPatternBelongHWGroupReq();
        /// <summary>
        /// オプション項目
        /// </summary>
        public ClassifyPatternBelongHWGroupOpt optInfo = new ClassifyPatternBelongHWGroupOpt();

        /// <summary>
        /// カテゴリーパターングループ紐付けデータ格納クラス（必須項目)
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternBelongHWGroupReq
        {
            /// <summary>
            /// カテゴリーパターンID
            /// </summary>
            public Int32 cPatternID;
        }

        /// <summary>
        /// カテゴリーパターングループ紐付けデータ格納クラス（オプション項目）
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class ClassifyPatternBelongHWGroupOpt
        {
            /// <summary>
            /// 削除するGroupのID
            /// </summary>
            public List<int> delGroupID = new List<int>();

            /// <summary>
            /// 追加するGroupのID
            /// </summary>
            public List<int> addGroupID = new List<int>();
        }
    }
    #endregion カテゴリーパターン

    #region スナップファイル自動分類
    #region Common Implemation
    /// <summary>
    /// スナップファイル自動分類機器POST情報格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class WCamClassifyInfo
    {
        /// <summary>
        /// データ
        /// </summary>
        public List<WCamClassifyData> classifyInfo = new List<WCamClassifyData>();

        /// <summary>
        /// スナップファイル分類情報
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class WCamClassifyData
        {
            /// <summary>
            /// システムID
            /// </summary>
            public Int16 systemId;
            public Int32 ContentsId;
            /// <summary>
            /// データパス
            /// </summary>
            public string Path;
            /// <summary>
            /// メタカラムネーム1
            /// </summary>
            public string MetaName;
            /// <summary>
            /// ファイル名
            /// </summary>
            public string FileName;
            /// <summary>
            /// メタカラムフィールド4
            /// </summary>
            public string Field4;
            /// <summary>
            /// メタカラムフィールド5
            /// </summary>
            public string Field5;
            /// <summary>
            /// イベントメモ
            /// </summary>
            public string EventDesc;
            /// <summary>
            /// カテゴリー付与回数
            /// </summary>
            public Int32 ClassifyCount;
            /// <summary>
            /// Ｂ巻番付与回数
            /// </summary>
            public Int32 CaseFileNoCount;
            /// <summary>
            /// 分類日時
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public System.Nullable<DateTime> ClassifyTime;
            /// <summary>
            /// コピー元種別
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public ContentsKind CopyKind;
            /// <summary>
            /// 分類日時はセンターの時刻同期のコントロール中かどうか
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public bool ClassifyTimeIsLocalCtrl;
        }
    }

    /// <summary>
    /// スナップファイル分類検索用パラメータ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ClassifyFileSearch
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 systemId;
        /// <summary>
        /// コンテンツID
        /// </summary>
        public Int32 ContentsId;
        /// <summary>
        /// 担当者ID
        /// </summary>
        public string officerId;
        /// <summary>
        /// 記録開始日時
        /// </summary>
        public DateTime recStDateTime;
        /// <summary>
        /// 記録終了日時
        /// </summary>
        public DateTime recEdDateTime;
    }
    #endregion Common Implemation

    #region PV520～
    /// <summary>
    /// 自由項目情報格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class FreeFieldSet
    {
        /// <summary>
        /// 自由項目1
        /// </summary>
        public string field1;
        /// <summary>
        /// 自由項目2
        /// </summary>
        public string field2;
        /// <summary>
        /// 自由項目3
        /// </summary>
        public string field3;
        /// <summary>
        /// 自由項目4
        /// </summary>
        public string field4;
        /// <summary>
        /// 自由項目5
        /// </summary>
        public string field5;
    }
    /// <summary>
    /// 自由項目取得用パラメータ格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class FreeFieldGetParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
    }
    /// <summary>
    /// 自由項目取得結果格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class FreeFieldResult
    {
        /// <summary>
        /// 情報リスト
        /// </summary>
        public List<FreeFieldResult.FreeFieldDetailInfo> info = new List<FreeFieldResult.FreeFieldDetailInfo>();

        /// <summary>
        /// 自由項目詳細情報格納クラス
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class FreeFieldDetailInfo
        {
            /// <summary>
            /// システムID
            /// </summary>
            public Int16 sysID;
            /// <summary>
            /// 自由項目1
            /// </summary>
            public string field1;
            /// <summary>
            /// 自由項目2
            /// </summary>
            public string field2;
            /// <summary>
            /// 自由項目3
            /// </summary>
            public string field3;
            /// <summary>
            /// 自由項目4
            /// </summary>
            public string field4;
            /// <summary>
            /// 自由項目5
            /// </summary>
            public string field5;
            /// <summary>
            /// 挿入日付
            /// </summary>
            public DateTime insertDate;
        }
    }
    #endregion PV520～
    #endregion スナップファイル自動分類
    #region ドライブ
    /// <summary>
    /// ドライブの属性
    /// </summary>
    public static class DriveAttributeExtension
    {
        /// <summary>
        /// 優先度を返します。
        /// 小さいほどほど優先度が高くなります。
        /// </summary>
        /// <param name="attr">属性</param>
        /// <returns>優先度</returns>
        public static int Priority(this DriveAttribute attr)
        {
            // The switch matches whole values. If DriveAttribute is used as flags, a value with
            // more than one bit set gets 255 here, even though IsLibraryTypeDrive below may still
            // report it as library-type.
            switch (attr)
            {
            // A smaller number means higher priority, so Library (1) ranks ahead of Archive (2),
            // and every other attribute ranks last at 255.
            case DriveAttribute.Library:
                return 1;
            case DriveAttribute.Archive:
                return 2;
            default:
                break;
            }
            // 255 is the shared lowest priority for all other attributes, so those attributes are
            // not ordered among themselves.
            return 255;
        }

        /// <summary>
        /// ライブラリ系のドライブか否かを返します。
        /// </summary>
        /// <param name="attr">属性</param>
        /// <returns>true:ライブラリ系のドライブ</returns>
        public static bool IsLibraryTypeDrive(this DriveAttribute attr)
        {
            // This is true when any bit of LibraryGroup is set in attr, so it can be true for
            // attributes that Priority gives 255. A zero attribute always gives false.
            return (attr & DriveAttribute.LibraryGroup) == 0 ? false : true;
        }
    }

    /// <summary>
    /// 保存先ドライブの接続プロトコル
    /// </summary>
    public static class ProtocolExtension
    {
        /// <summary>
        /// SMBを使用するプロトコルか否かを取得します。
        /// </summary>
        /// <param name="p">プロトコル</param>
        /// <returns>SMBを使用するプロトコルか否か</returns>
        public static bool IsUncPath(this Protocol p)
        {
            // FileAccess and AmazonS3 are treated as path-combining protocols. AzureBlob, JDDS and
            // FTP use drive as the full location.
            switch (p)
            {
            case Protocol.FileAccess:
            case Protocol.AmazonS3:
                return true;
            case Protocol.AzureBlob:
            case Protocol.JDDS:
            case Protocol.FTP:
                return false;
            }
            // This is reached for any Protocol value not listed above, including members added to
            // the enum later. A new protocol must be added to this switch and to
            // IsSupportDriveSize. Otherwise FullPath and IsSupportDriveSize on both drive classes
            // throw for that drive.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ストレージの最大サイズが取得できるかどうか。
        /// </summary>
        /// <param name="p">使用プロトコル</param>
        /// <returns>取得できるなら true</returns>
        public static bool IsSupportDriveSize(this Protocol p)
        {
            // Only FileAccess and AmazonS3 report that a maximum size can be read. The other
            // listed protocols return false, and unlisted ones throw.
            switch (p)
            {
            case Protocol.FileAccess:
            case Protocol.AmazonS3:
                return true;
            case Protocol.AzureBlob:
            case Protocol.JDDS:
            case Protocol.FTP:
                return false;
            }
            // This is reached for any Protocol value not listed above, so a new protocol must be
            // added here as well as to IsUncPath. The two switches currently sort the same
            // protocols the same way, but they are separate, and changing one does not change the
            // other.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// ドライブ登録用パラメータデータクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DriveSet
    {
        /// <summary>
        /// 削除するドライブの情報
        /// </summary>
        public List<DriveDel> delDrives;
        /// <summary>
        /// 情報
        /// </summary>
        public List<DriveParam> drives;
        /// <summary>
        /// 登録可能なサブドライブの最大数
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public int? RegMaxSubDrive;

        /// <summary>登録するドライブ情報</summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class DriveParam
        {
            /// <summary>
            /// ドライブ
            /// LogicalDriveリスト取得時には、
            /// ローカルドライブはC:"\"形式、FD/CD/フラッシュメモリは、D:、ネットワークドライブは、"\\"込みで返すことに注意。
            /// </summary>
            public string drive;
            /// <summary>
            /// サーバID
            /// </summary>
            public Int16 serverID;
            /// <summary>
            /// ドライブパス
            /// </summary>
            public string path;
            /// <summary>
            /// ユーザー名（ライブラリとよづけの場合指定不要）
            /// </summary>
            public string account;
            /// <summary>
            /// パスワード
            /// </summary>
            public string password;
            /// <summary>
            /// 容量の上限値
            /// </summary>
            public Int32 space;
            /// <summary>
            /// 属性
            /// </summary>
            public DriveAttribute attribute;
            /// <summary>
            /// ステータス
            /// </summary>
            public DriveStatus status;
            /// <summary>
            /// 親ドライブ
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public int? ParentDriveId;
            /// <summary>
            /// 優先度
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public int? Priority;
            /// <summary>
            /// 使用プロトコル
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public Protocol Protocol;
            /// <summary>
            /// サーバー名
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Serveraddress;
            /// <summary>
            /// メールアドレス
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Email;
            /// <summary>
            /// ファイル操作の読み込みタイムアウト時間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? ReadTimeout;
            /// <summary>
            /// ファイル操作の読み込み失敗時の再試行回数
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? ReadRetry;
            /// <summary>
            /// ファイル操作の書き込みタイムアウト時間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? WriteTimeout;
            /// <summary>
            /// ファイル操作の書き込み失敗時の再試行回数
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? WriteRetry;
            /// <summary>
            /// ドライブ容量制限（最低空き）(TB)
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? FreeLimitTeraByte;
            /// <summary>
            /// ドライブ容量制限（最低空き）(百分率)
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? FreeLimitPercentage;
            /// <summary>
            /// ドライブ容量制限（最低空き）の基準
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public MinimumFreeSpaceKind? FreeLimitType;
            /// <summary>
            /// 削除方法
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public DeletionMethod? DeletionMethod;
            /// <summary>
            /// ドライブ名称
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Name;
            /// <summary>
            /// ドライブ利用期限の制限があるか否か
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public bool Unlimited;
            /// <summary>
            /// 保持期間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int Retention;
            /// <summary>
            /// ローテーション先のドライブID
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int NextDrive;

            /// <summary>
            /// UNCのフルパスを取得します。
            /// </summary>
            public string FullPath
            {
                get
                {
                    // Both branches overwrite this value, so the empty string is never returned.
                    string fullPath = "";
                    // Any Protocol value missing from the IsUncPath switch throws
                    // NotSupportedException here, so reading FullPath fails for such a drive.
                    if (this.Protocol.IsUncPath())
                    {
                        string driveRoot = drive;
                        // A two-character value such as "C:" is drive-relative, so
                        // Path.Combine("C:", "rec") would give "C:rec", which resolves against the
                        // process's current folder on that drive. Appending the separator first
                        // gives "C:\rec" instead. Only a single ASCII letter followed by a colon
                        // is changed. "C:\", UNC roots such as "\\srv\share" and longer values
                        // pass through unchanged. drive must not be null here or the Length check
                        // throws.
                        if (driveRoot.Length == 2 && driveRoot[1] == ':' &&
                            ((driveRoot[0] >= 'A' && driveRoot[0] <= 'Z') || (driveRoot[0] >= 'a' && driveRoot[0] <= 'z')))
                        {
                            //「C:」形式のドライブは「C:\」として扱う
                            driveRoot += @"\";
                        }
                        // Path.Combine returns path by itself when path is rooted, so an absolute
                        // path discards the drive value. A null drive or path throws
                        // ArgumentNullException. Example: drive "D:" and path "Video\Cam1" give
                        // "D:\Video\Cam1".
                        fullPath = Path.Combine(driveRoot, path);
                    }
                    else
                    {
                        // For protocols where IsUncPath is false, drive already holds the whole
                        // location and path is not used.
                        fullPath = drive;
                    }
                    return fullPath;
                }
            }
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DriveParam()
            {

            }
            /// <summary>
            /// TS接続時に暗号化（エンコード）したパスワードしか扱わないメソッドで、平文のパスワードを渡したくないとき用のフラグ。
            /// WCFの場合は通信経路は暗号化されているので、これまでと同じように平文で渡せるようにしてある。
            /// </summary>
            public bool encPassword = true;
        }

        /// <summary>削除対象ドライブ</summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class DriveDel
        {
            /// <summary>
            /// ドライブID
            /// </summary>
            public Int32 driveID;
            /// <summary>
            /// 割当て状況を確認するか否か(サンプルのみ削除出来る、という制限をなくした時点で不要になった)
            /// </summary>
            public bool checkAssign = true;
        }
    }

    /// <summary>
    /// ドライブ情報リスト取得用情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DriveSearchParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
        /// <summary>
        /// ドライブID
        /// </summary>
        public Int32? driveID;
        /// <summary>
        /// サーバID
        /// </summary>
        public Int16? serverID;
        /// <summary>
        /// ドライブ
        /// </summary>
        public string drive;
        /// <summary>
        /// ドライブパス
        /// </summary>
        public string path;
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string account;
        /// <summary>
        /// 属性
        /// </summary>
        public DriveAttribute? attribute;
        /// <summary>
        /// 照合レベル	Collate Optionsの列挙体で指定する。※Unicode非対応
        /// </summary>
        public StringCollate collate;
        /// <summary>
        /// ステータス
        /// </summary>
        public DriveStatus? status;
        /// <summary>
        /// ドライブの属性がArchive出ない場合は、Archiveと同等に検索
        /// </summary>
        public DriveAttribute? driveSizeChkAttribute;
        /// <summary>
        /// ドライブサイズ指定した時にドライブ情報を取得するかの特別フラグ
        /// </summary>
        public bool? driveSizeChkFlg = false;
        /// <summary>
        /// コンテンツ件数の有無
        /// </summary>
        public bool? ContentCountExec = false;
    }
    /// <summary>
    /// CaseFileID指定でコンテンツ情報 取得条件指定用クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class GetCaseFileLinkContentsParam
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16? sysID;
        /// <summary>
        /// CaseFileContentsテーブルのIDに対してのフィルタ
        /// </summary>
        public Int32? caseFileID;
    }
    /// <summary>
    /// ドライブ情報(変更)データクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DriveChangeInfo
    {
        /// <summary>
        /// ドライブID
        /// </summary>
        public int reqDriveID;

        /// <summary>
        /// Unlike the reqInfo/optInfo pairs elsewhere in this file, this field has no initializer.
        /// It stays null until the caller assigns it.
        /// </summary>
        public DriveChangeInfoOpt optInfo;

        /// <summary>
        /// ドライブ情報（変更）データ格納クラス（オプション項目）※オプションのみでいい。全てNullable項目となる。
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class DriveChangeInfoOpt
        {
            /// <summary>
            /// サーバID
            /// </summary>
            public Int16? serverID;
            /// <summary>
            /// ドライブ
            /// </summary>
            public string drive;
            /// <summary>
            /// ドライブパス
            /// </summary>
            public string path;
            /// <summary>
            /// ユーザー名
            /// </summary>
            public string account;
            /// <summary>
            /// パスワード
            /// </summary>
            public string password;
            /// <summary>
            /// 容量の上限値
            /// </summary>
            public Int32? space;
            /// <summary>
            /// 属性
            /// </summary>
            public DriveAttribute? attribute;
            /// <summary>
            /// ステータス
            /// </summary>
            public DriveStatus? status;
            /// <summary>
            /// 親ドライブ
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public int? ParentDriveId;
            /// <summary>
            /// 優先度
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public int? Priority;
            /// <summary>
            /// 親ドライブ、優先度の変更許可
            /// </summary>
            /// <remarks>
            /// これと「属性」はセットでないと変更できないルール。
            /// かつ、この値は、要求で使用するだけなので、要求後のドライブ情報から取る必要性は無いが、
            /// ドライブ情報取得した時に所属情報も含めてHasで得られる、が統計が取れない等々、
            /// アクセス性的に使い晒くないし、使うべきでないので、ReqInfoのドライブ情報に置いて、そこから取ることとする
            /// </remarks>
            [OptionalField(VersionAdded = 2)]
            public bool ChangeHierarchicalInfo;
            /// <summary>
            /// 使用プロトコル
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public Protocol? Protocol;
            /// <summary>
            /// サーバー名
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Serveraddress;
            /// <summary>
            /// メールアドレス
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Email;
            /// <summary>
            /// ファイル操作の読み込み失敗時の再試行回数
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? ReadRetry;
            /// <summary>
            /// ファイル操作の読み込みタイムアウト時間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? ReadTimeout;
            /// <summary>
            /// ファイル操作の書き込み失敗時の再試行回数
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? WriteRetry;
            /// <summary>
            /// ファイル操作の書き込みタイムアウト時間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? WriteTimeout;
            /// <summary>
            /// ドライブ容量制限（最低空き）(TB)
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? FreeLimitTeraByte;
            /// <summary>
            /// ドライブ容量制限（最低空き）(百分率)
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? FreeLimitPercentage;
            /// <summary>
            /// ドライブ容量制限（最低空き）の基準
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public MinimumFreeSpaceKind? FreeLimitType;
            /// <summary>
            /// 削除方法
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public DeletionMethod? DeletionMethod;
            /// <summary>
            /// ドライブ名称
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public string Name;
            /// <summary>
            /// ドライブ利用期限の制限があるか否か
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public bool? Unlimited;
            /// <summary>
            /// 保持期間
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? Retention;
            /// <summary>
            /// ローテーション先のドライブID
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            public int? NextDrive;
            /// <summary>
            /// TS接続時に暗号化（エンコード）したパスワードしか扱わないメソッドで、平文のパスワードを渡したくないとき用のフラグ。
            /// WCFの場合は通信経路は暗号化されているので、これまでと同じように平文で渡せるようにしてある。
            /// </summary>
            public bool encPassword = true;
        }
    }
    /// <summary>
    /// ドライブ情報一覧(取得)データクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DriveSearchResult
    {
        /// <summary>
        /// 情報
        /// </summary>
        public List<DriveDetailInfo> info = new List<DriveDetailInfo>();

        /// <summary>
        /// BESサーバ　ライブラリ温存の余裕サイズ
        /// </summary>
        public long LibraryMarginbytes = 1024 * 1024 * 50;   // 50MB (旧)

        /// <summary>
        /// BESサーバ　ライブラリ温存の余裕サイズ
        /// </summary>
        public long LibraryMarginPercentage = 100;
    }
    /// <summary>
    /// ドライブ情報詳細情報格納クラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class DriveDetailInfo
    {
        /// <summary>
        /// システムID
        /// </summary>
        public Int16 sysID;
        /// <summary>
        /// ドライブID
        /// </summary>
        public Int32 driveID;
        /// <summary>
        /// サーバID
        /// </summary>
        public Int16 serverID;
        /// <summary>
        /// 属性
        /// </summary>
        public DriveAttribute attribute;
        /// <summary>
        /// ドライブ
        /// LogicalDriveリスト取得時には、
        /// ローカルドライブはC:"\"形式、FD/CD/フラッシュメモリは、D:、ネットワークドライブは、"\\"込みで返すことに注意。
        /// </summary>
        public string drive;
        /// <summary>
        /// ドライブパス
        /// </summary>
        public string path;
        /// <summary>
        /// ユーザー名
        /// </summary>
        public string account;
        /// <summary>
        /// パスワード
        /// </summary>
        public string password;
        /// <summary>
        /// 容量の上限値
        /// </summary>
        public Int32 space;
        /// <summary>
        /// ステータス
        /// </summary>
        public DriveStatus status;
        /// <summary>
        /// データ挿入日付
        /// </summary>
        public DateTime insertDate;
        /// <summary>
        /// 親ドライブ
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public int? ParentDriveId;
        /// <summary>
        /// 優先度
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public int? Priority;
        /// <summary>
        /// 子ドライブ一覧
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public List<DriveDetailInfo> SubDrives;
        /// <summary>
        /// ドライブで確保するサイズ
        /// </summary>
        public long libraryMarginSize = 0;
        /// <summary>
        /// 使用プロトコル
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public Protocol Protocol;
        /// <summary>
        /// サーバー名
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string Serveraddress;
        /// <summary>
        /// メールアドレス
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string Email;
        /// <summary>
        /// ファイル操作のタイムアウト値
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public FileAccessTimeout filetimeout;
        /// <summary>
        /// ドライブ容量制限（最低空き）(TB)
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public int FreeLimitTeraByte;
        /// <summary>
        /// ドライブ容量制限（最低空き）(百分率)
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public int FreeLimitPercentage;
        /// <summary>
        /// ドライブ容量制限（最低空き）の基準
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public MinimumFreeSpaceKind FreeLimitType;
        /// <summary>
        /// 削除方法
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public DeletionMethod DeletionMethod;
        /// <summary>
        /// ドライブ情報子の確保値情報
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public RolloverInfo DriveRolloverInfo;
        /// <summary>
        /// 論理ドライブのコンテンツ数
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public int ContentsCount;
        /// <summary>
        /// 論理ドライブの使用済み容量
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public long TotalSize;

        /// <summary>
        /// 指定ドライブのドライブ情報はサイズを取得可能であるかどうかを返します。
        /// </summary>
        public bool IsSupportDriveSize
        {
            // This delegates to the Protocol switch, so a Protocol value it does not list throws
            // NotSupportedException rather than returning false.
            get { return this.Protocol.IsSupportDriveSize(); }
        }

        /// <summary>
        /// フルパスを取得します。
        /// </summary>
        public string FullPath
        {
            get 
            {
                // An unlisted Protocol throws NotSupportedException here. A bare "X:" drive is
                // treated as its root, as in DriveParam.FullPath.
                if (this.Protocol.IsUncPath())
                {
                    string driveRoot = drive;
                    if (driveRoot != null && driveRoot.Length == 2 && driveRoot[1] == ':' &&
                        ((driveRoot[0] >= 'A' && driveRoot[0] <= 'Z') || (driveRoot[0] >= 'a' && driveRoot[0] <= 'z')))
                    {
                        //「C:」形式のドライブは「C:\」として扱う
                        driveRoot += @"\";
                    }
                    // A rooted path replaces drive entirely, and a null drive or path throws
                    // ArgumentNullException.
                    return Path.Combine(driveRoot, path);
                }
                // Non-path protocols return drive alone, and path is ignored.
                return drive;
            }
        }

        /// <summary>
        /// 自分 + サブを返す
        /// </summary>
        public List<DriveDetailInfo> AllDrives
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result does
                // not change SubDrives. The elements are the same object references, however, so
                // edits to them are visible through this object.
                List<DriveDetailInfo> list = new List<DriveDetailInfo>();
                // This drive always comes first, followed by the sub-drives in their stored order.
                list.Add(this);
                // SubDrives has no initializer and may be absent in data from older senders. When
                // it is null, the result holds only this drive.
                if (this.SubDrives != null)
                {
                    // Only one level is flattened, so any SubDrives of a sub-drive are not
                    // included.
                    list.AddRange(this.SubDrives);
                }
                return list;
            }
        }
    }

    /// <summary>
    /// ローテーションに関する情報を格納するクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class RolloverInfo
    {
        /// <summary>
        /// システム ID
        /// </summary>
        public Int16 SysID;
        /// <summary>
        /// ドライブ ID
        /// </summary>
        public Int32 DriveID;
        /// <summary>
        /// ドライブ名称
        /// </summary>
        public string Name;
        /// <summary>
        /// ドライブ利用期限の制限があるか否か
        /// </summary>
        public bool Unlimited;
        /// <summary>
        /// 保持期間
        /// </summary>
        public int Retention;
        /// <summary>
        /// ローテーション先のドライブID
        /// </summary>
        public int NextDrive;
    }

    /// <summary>
    /// 論理ドライブ情報パラメータデータクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogicalDriveSearchParam
    {
        /// <summary>
        /// ローカルドライブタイプの論理ドライブ情報
        /// </summary>
        public LogicalDrive logical;
        /// <summary>
        /// ネットワークドライブタイプの論理ドライブ情報
        /// </summary>
        public NetworkDrive network;
        /// <summary>
        /// 認証情報を保持するドライブフォルダー確認をしない場合true
        /// </summary>
        public bool NoPassClear = false;

        /// <summary>
        /// ローカルドライブタイプの論理ドライブ情報
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class LogicalDrive
        {
            /// <summary>
            /// 検索開始フォルダー
            /// 例：C:"\"またはD:自関数は、名前追加フォルダ配下から取得する
            /// </summary>
            public string startPath;
            /// <summary>
            /// 階層指定（何階層目を基準にして取得するか）
            /// </summary>
            public int? hierarchy;
        }

        /// <summary>
        /// ネットワークドライブタイプの論理ドライブ情報
        /// </summary>
        [Serializable]
        [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class NetworkDrive
        {
            /// <summary>
            /// 検索開始フォルダー
            /// </summary>
            public string startPath;
            /// <summary>
            /// 階層指定（何階層目を基準にして取得するか）
            /// </summary>
            public int? hierarchy;
            /// <summary>
            /// ユーザー名
            /// </summary>
            public string account;
            /// <summary>
            /// パスワード
            /// </summary>
            public string password;
            /// <summary>
            /// 使用プロトコル
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public Protocol protocol;
            /// <summary>
            /// 削除タイプ
            /// </summary>
            public int deletetype;
            /// <summary>
            /// サーバー名
            /// </summary>
            public string serveraddress;
            /// <summary>
            /// ファイル操作のタイムアウト値
            /// </summary>
            public FileAccessTimeout filetimeout;
            /// <summary>
            /// TS接続時に暗号化（エンコード）したパスワードしか扱わないメソッドで、平文のパスワードを渡したくないとき用のフラグ。
            /// WCFの場合は通信経路は暗号化されているので、これまでと同じように平文で渡せるようにしてある。
            /// </summary>
            public bool encPass = true;
        }

    }

    /// <summary>
    /// 取得した論理ドライブ情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class LogicalDriveInfo
    {
        /// <summary>
        /// 論理ドライブ情報
        /// </summary>
        public SrvDriveInfo driveInfo;
        /// <summary>
        /// 除外フォルダー名一覧
        /// </summary>
        public List<string> ignFolder;
    }

    /// <summary>
    /// ドライブ情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SrvDriveInfo
    {
        /// <summary>
        /// ルートフォルダ分のドライブ情報
        /// </summary>
        public List<SrvDriveRoot> driveRoot;
    }

    /// <summary>
    /// ルートフォルダ情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SrvDriveRoot
    {
        /// <summary>
        /// ルートフォルダ基本情報
        /// </summary>
        public BaseDriveInfo baseInfo;
        /// <summary>
        /// ルートフォルダ以下のフォルダ情報
        /// </summary>
        public List<SrvDriveElement> driveInfo;
    }

    /// <summary>
    /// ルートディレクトリ基本情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class BaseDriveInfo
    {
        /// <summary>
        /// 使用可能容量
        /// </summary>
        public Int64 availableFreeSpace;
        /// <summary>
        /// ドライブフォーマットネーム
        /// </summary>
        public string driveFormat;
        /// <summary>
        /// ドライブのタイプ
        /// </summary>
        public System.IO.DriveType driveType;
        /// <summary>
        /// 使用可能状態
        /// </summary>
        public bool ready;
        /// <summary>
        /// ドライブネーム
        /// </summary>
        public string name;
        /// <summary>
        /// 空き容量
        /// </summary>
        public Int64 totalFreeSpace;
        /// <summary>
        /// 全容量
        /// </summary>
        public Int64 totalSize;
        /// <summary>
        /// ボリュームラベル
        /// </summary>
        public string volumeLabel;
        /// <summary>
        /// ライブラリとして利用可能な最大容量
        /// </summary>
        public long libraryMarginSize = 0;
    }

    /// <summary>
    /// ルートフォルダ配下のフォルダやファイルの情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SrvDriveElement
    {
        /// <summary>
        /// ネーム
        /// </summary>
        public string name;
        public string comment;
        public Nullable<bool> certification;
        /// <summary>
        /// フォルダーの属性
        /// </summary>
        public System.IO.FileAttributes fileAttr;
        /// <summary>
        /// DACLが設定されているか
        /// </summary>
        public bool daclProtected;
        /// <summary>
        /// SACLが設定されているか
        /// </summary>
        public bool saclProtected;
        /// <summary>
        /// フォルダ内の情報
        /// </summary>
        public List<SrvDriveElement> child;
    }
    #endregion

    #region 機器側、移動先フォルダー作成用パラメータ
    /// <summary>
    /// 機器側、移動先フォルダー作成要求用のパラメータクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SrvFolderCreateParam
    {
        /// <summary>
        /// 作成フォルダーフルパス
        /// </summary>
        public string path;

        /// <summary>
        /// QE用移動先フォルダー情報(アカウント)
        /// </summary>
        public string account;

        /// <summary>
        /// QE用移動先フォルダ情報(パスワード)
        /// </summary>
        public string password;

        /// <summary>
        /// パスワードが暗号化済みか否か(PV470以前の機能の場合に必要なフラグ。それ以降の機能でのリクエストでは不要な項目。)
        /// </summary>
        public bool isPasswordEncoded;

        /// <summary>
        /// フォルダー作成後にBESサーバーがフォルダー削除を行なためのフラグ
        /// </summary>
        public bool isDeleteAfterCreate;

        /// <summary>
        /// 使用プロトコル
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public Protocol protocol;
        /// <summary>
        /// 削除種別
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public DeletionMethod deletetype;
        /// <summary>
        /// サーバー名
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public string serveraddress;
        /// <summary>
        /// ファイル操作のタイムアウト値
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public FileAccessTimeout filetimeout;
    }

    /// <summary>
    /// フォルダー作成結果返却用のデータクラス
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SrvFolderCreateResult
    {
        /// <summary>
        /// 指定フルパスのフォルダ作成結果
        /// </summary>
        public string createdPath;

        /// <summary>
        /// 作成しようとしたフォルダーが既に存在しているか否か
        /// ※注意
        ///  戻り値に re-try を返す場合は 作成成功とみなす。
        ///  つまり このフラグは FALSE となる。
        /// </summary>
        public bool isAlreadyExist;
    }
    #endregion

    #region サーバー設定
    /// <summary>
    /// パスワード設定状態返却用情報\
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class PasswordSetting
    {
        /// <summary>
        /// 最小文字列
        /// </summary>
        public Int32? minStrLeng;
        /// <summary>
        /// 最大文字列
        /// </summary>
        public Int32? maxStrLeng;
        /// <summary>
        /// パスワード長制限設定
        /// </summary>
        public bool? lengthPolicy;
        /// <summary>
        /// パスワードドリ初い存続期間制限設定
        /// </summary>
        public bool? durationPolicy;
        /// <summary>
        /// 英字数字混在
        /// </summary>
        public bool? mixStringSize;
        /// <summary>
        /// 記号を含む
        /// </summary>
        public bool? withNumeric;
        /// <summary>
        /// 有効日数
        /// </summary>
        public Int32? effectiveDay;
        /// <summary>
        /// BESログイン時に使用するログインユーザーアカウント
        /// </summary>
        public bool? osLogin;
        /// <summary>
        /// サーバーのパスワードポリシーが有効か否か
        /// </summary>
        public bool? serverPassPolicyValid;
        /// <summary>
        /// システム設定が指定した "AD/LDAPサーバー" のユーザー名/パスワード を記録
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public bool? saveADuserPassword;
        /// <summary>
        /// BESユーザーアカウント
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string _vpuID;
        /// <summary>
        /// BESパスワード
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string _vpuPW;
        /// <summary>
        /// Bridgecastユーザーアカウント
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string _bwcID;
        /// <summary>
        /// Bridgecastパスワード
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public string _bwcPW;
        /// <summary>
        /// 変更前のBESユーザーアカウント
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuID_Bef;
        /// <summary>
        /// 変更前のBESパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuPW_Bef;
        /// <summary>
        /// 変更前のBridgecastユーザーアカウント
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcID_Bef;
        /// <summary>
        /// 変更前のBridgecastパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcPW_Bef;
        /// <summary>
        /// Vpu連携アカウントフロントエンドのユーザID
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuFeID;
        /// <summary>
        /// Vpu連携アカウントフロントエンドのパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuFePW;
        /// <summary>
        /// Bwc連携アカウントフロントエンドのユーザID
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcFeID;
        /// <summary>
        /// Bwc連携アカウントフロントエンドのパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcFePW;
        /// <summary>
        /// 変更前のVpu連携アカウントフロントエンドのユーザID
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuFeID_Bef;
        /// <summary>
        /// 変更前のVpu連携アカウントフロントエンドのパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _vpuFePW_Bef;
        /// <summary>
        /// 変更前のBwc連携アカウントフロントエンドのユーザID
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcFeID_Bef;
        /// <summary>
        /// 変更前のBwc連携アカウントフロントエンドのパスワード
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public string _bwcFePW_Bef;
        /// <summary>
        /// Vpu連携アカウントに変更があったかのフラグ
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public bool _isVpuFEChanged;
        /// <summary>
        /// Bwc連携アカウントに変更があったかのフラグ
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public bool _isBwcFEChanged;
    }
    /// <summary>
    /// 設定情報取得処理返却用情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ServerSettingAll
    {
        /// <summary>
        /// ドライブ情報
        /// </summary>
        public DriveSet drive;
        /// <summary>
        /// 定期ジョブ情報
        /// </summary>
        public ScheduleSetting schedule;
        /// <summary>
        /// サーバー情報
        /// </summary>
        public ServerNetworkSetting network;
        /// <summary>
        /// パスワード情報
        /// </summary>
        public PasswordSetting passwd;
        /// <summary>
        /// その他情報
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public OtherSetting other;
    }
    /// <summary>
    /// 定期ジョブ情報
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class ScheduleSetting
    {
        /// <summary>
        /// 削除時間
        /// </summary>
        public DateTime? delSchedule;
        /// <summary>
        /// ログ保持期間
        /// </summary>
        public Int32? periodUserLog;
        /// <summary>
        /// 消失有りコンテンツ保持期間
        /// </summary>
        public Int32? periodInvalidVideo;
        /// <summary>
        /// 就労時間
        /// </summary>
        public Int32? workTime;
        /// <summary>
        /// CaseFile情報の自動削除有無
        /// </summary>
        public bool? caseFileRetension;
        /// <summary>
        /// ドライブ数がたりなくなったときに管理者へアラートするかどうか
        /// </summary>
        public Int32? alertUploading;
        /// <summary>
        /// グループ内BESに通知するかどうか
        /// </summary>
        public Int32? sendToGroup;
    }
    #endregion
}
