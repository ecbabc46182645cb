namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region Form解析配列
    /// <summary>
    /// Values reach bit 37 (PublishFile, 0x2000000000), past 32 bits, so the underlying type must
    /// stay long. The enum carries no [Flags], so ToString on a combined value prints a bare number
    /// rather than member names.
    /// </summary>
    public enum Permission : long
    {
        #region 4 Byte権限
            /// <summary>
            /// AV登録権限
            /// </summary>
            RegAV                   = 0x00000001L,

            /// <summary>
            /// AV再生権限
            /// </summary>
            PlayAV                  = 0x00000002L,

            /// <summary>
            /// AV再生権限(担当組織AV閲覧権限)
            /// </summary>
            PlayGroupAV             = 0x00000004L,

            /// <summary>
            /// AV再生権限(自分AV閲覧権限)
            /// </summary>
            PlayUserAV              = 0x00000008L,

            /// <summary>
            /// AV再生権限(非公開AV閲覧権限)
            /// </summary>
            PlayNoUserAV            = 0x00000010L,

            /// <summary>
            /// AV編集権限
            /// </summary>
            EditAV                  = 0x00000020L,

            /// <summary>
            /// AV削除権限
            /// </summary>
            DelAV                   = 0x00000040L,

            /// <summary>
            /// AV検証権限
            /// </summary>
            VerifyAV                = 0x00000080L,

            /// <summary>
            /// AV抽出権限
            /// </summary>
            ExportAV                = 0x00000100L,

            /// <summary>
            /// 資料登録権限
            /// </summary>
            RegFile                 = 0x00000200L,

            /// <summary>
            /// 資料再生権限
            /// </summary>
            PlayFile                = 0x00000400L,

            /// <summary>
            /// 資料再生権限(担当組織AV閲覧権限)
            /// </summary>
            PlayGroupFile           = 0x00000800L,

            /// <summary>
            /// 資料再生権限(自分AV閲覧権限)
            /// </summary>
            PlayUserFile            = 0x00001000L,

            /// <summary>
            /// 資料再生権限(非公開AV閲覧権限)
            /// </summary>
            PlayNoUserFile          = 0x00002000L,

            /// <summary>
            /// ファイル削除権限
            /// </summary>
            DelFile                 = 0x00004000L,

            /// <summary>
            /// ファイル抽出権限
            /// </summary>
            ExpoprtFile             = 0x00008000L,

            /// <summary>
            /// 証明書チェック権限
            /// </summary>
            ChkEvdidence            = 0x00010000L,

            /// <summary>
            /// 証明書セット権限
            /// </summary>
            SetEvidence             = 0x00020000L,

            /// <summary>
            /// 中継配信権限
            /// </summary>
            Streaming               = 0x00040000L,

            /// <summary>
            /// 案件情報編集権限
            /// </summary>
            EditCaseFile            = 0x00080000L,

            /// <summary>
            /// 機能 セキュリティ分類設定権限
            /// </summary>
            SetClassify             = 0x00100000L,

            /// <summary>
            /// 機能 システム環境設定権限
            /// </summary>
            SetSystem               = 0x00200000L,

            /// <summary>
            /// 印刷・報告書作成権限
            /// </summary>
            PrintReport             = 0x00400000L,

            /// <summary>
            /// リモート更新権限
            /// </summary>
            RemoteUpdate            = 0x00800000L,

            /// <summary>
            /// ユーザグループ更新権限
            /// </summary>
            SetUserGroup            = 0x01000000L,

            /// <summary>
            /// ライブ配信権限
            /// </summary>
            ArvAV                   = 0x02000000L,

            /// <summary>
            /// 資料配信権限
            /// </summary>
            ArvFile                 = 0x04000000L,

            /// <summary>
            /// 機能 ファイル情報編集権限(全て)
            /// </summary>
            EditAllFileInfo         = 0x08000000L,

            /// <summary>
            /// 機能 ファイル情報編集権限(自分のみ)
            /// </summary>
            EditOwnFile             = 0x10000000L,

            /// <summary>
            /// 機能 ファイル情報編集権限(組織番号なし)
            /// </summary>
            EditNoOIDFile           = 0x20000000L,

            /// <summary>
            /// 機能 ファイル分類編集権限
            /// </summary>
            EditClassify            = 0x40000000L,

            /// <summary>
            /// 機能 ブックマーク編集権限
            /// </summary>
            EditBookmark            = 0x80000000L,

            /// <summary>
            /// 機能 スナップショット編集権限
            /// </summary>
            EditSnapshot            = 0x100000000L,

            /// <summary>
            /// 機能 プロパティ編集権限
            /// </summary>
            EditProperty            = 0x200000000L,

            /// <summary>
            /// 録画後アップロードデータ閲覧権限
            /// </summary>
            Unprocessed             = 0x400000000L,

            /// <summary>
            /// 機能 ファイル検証権限
            /// </summary>
            VerifyFile             = 0x800000000L,

            /// <summary>
            /// 機能 ファイル編集権限
            /// </summary>
            RedactFile             = 0x1000000000L,

            /// <summary>
            /// 機能 ファイル公開システムアップロード権限
            /// </summary>
            PublishFile             = 0x2000000000L,

            /// <summary>
            /// 事件No参照(ユーザー・グループの詳細情報で判定する)
            /// </summary>
            INCIDENT_NO_REFERENCE   = 0x4000000000L,

        #endregion

        #region 4 Byte権限(Deny)
            /// <summary>
            /// AV閲覧拒否権限
            /// </summary>
            DenyRegAV               = 0x0100000000000001,

            /// <summary>
            /// AV閲覧拒否権限(ライブ)
            /// </summary>
            DenyPlayAV              = 0x0100000000000002,

            /// <summary>
            /// AV閲覧拒否権限(担当組織AV閲覧権限)
            /// </summary>
            DenyPlayGroupAV         = 0x0100000000000004,

            /// <summary>
            /// AV閲覧拒否権限(自分AV閲覧権限)
            /// </summary>
            DenyPlayUserAV          = 0x0100000000000008,

            /// <summary>
            /// AV閲覧拒否権限(非公開AV閲覧権限)
            /// </summary>
            DenyPlayNoUserAV        = 0x0100000000000010,

            /// <summary>
            /// AV閲覧拒否権限(自分AV/他人AV以外)
            /// </summary>
            DenyEditAV              = 0x0100000000000020,

            /// <summary>
            /// AV閲覧拒否権限(自分AV以外)
            /// </summary>
            DenyDelAV               = 0x0100000000000040,

            /// <summary>
            /// AV検証権限
            /// </summary>
            DenyVerifyAV            = 0x0100000000000080,

            /// <summary>
            /// AV閲覧拒否権限
            /// </summary>
            DenyExportAV            = 0x0100000000000100,

            /// <summary>
            /// 資料閲覧拒否権限
            /// </summary>
            DenyRegFile             = 0x0100000000000200,

            /// <summary>
            /// 資料閲覧拒否権限(ライブ)
            /// </summary>
            DenyPlayFile            = 0x0100000000000400,

            /// <summary>
            /// 資料閲覧拒否権限(担当組織AV閲覧権限)
            /// </summary>
            DenyPlayGroupFile       = 0x0100000000000800,

            /// <summary>
            /// 資料閲覧拒否権限(自分AV閲覧権限)
            /// </summary>
            DenyPlayUserFile        = 0x0100000000001000,

            /// <summary>
            /// 資料閲覧拒否権限(非公開AV閲覧権限)
            /// </summary>
            DenyPlayNoUserFile      = 0x0100000000002000,

            /// <summary>
            /// 資料閲覧拒否権限(自分AV/他人AV以外)
            /// </summary>
            DenyDelFile             = 0x0100000000004000,

            /// <summary>
            /// 資料閲覧拒否権限(自分AV以外)
            /// </summary>
            DenyExpoprtFile         = 0x0100000000008000,

            /// <summary>
            /// 権限拒否権限(証明書チェック)
            /// </summary>
            DenyChkEvidence         = 0x0100000000010000,

            /// <summary>
            /// 権限拒否権限(証明書セット権限)
            /// </summary>
            DenySetEvidence         = 0x0100000000020000,

            /// <summary>
            /// 権限拒否権限(中継配信)
            /// </summary>
            DenyStreaming           = 0x0100000000040000,

            /// <summary>
            /// 権限拒否権限(案件情報編集)
            /// </summary>
            DenySetCaseFile         = 0x0100000000080000,

            /// <summary>
            /// 権限拒否権限(機能 セキュリティ分類設定権限)
            /// </summary>
            DenySetClassify         = 0x0100000000100000,

            /// <summary>
            /// 権限拒否権限(システム環境設定権限)
            /// </summary>
            DenySetSystem           = 0x0100000000200000,

            /// <summary>
            /// 権限拒否権限(印刷・報告書作成)
            /// </summary>
            DenyPrintReport         = 0x0100000000400000,

            /// <summary>
            /// 権限拒否権限(リモート更新)
            /// </summary>
            DenyRemoteUpdate        = 0x0100000000800000,

            /// <summary>
            /// 権限拒否権限(ユーザグループ更新)
            /// </summary>
            DenySetUserGroup        = 0x0100000001000000,

            /// <summary>
            /// 権限拒否権限(ライブ配信)
            /// </summary>
            DenyArvAV               = 0x0100000002000000,

            /// <summary>
            /// 権限拒否権限(資料配信)
            /// </summary>
            DenyArvFile             = 0x0100000004000000,

            /// <summary>
            /// 権限拒否権限(ファイル情報編集(全て))
            /// </summary>
            DenyEditAllFileInfo     = 0x0100000008000000,

            /// <summary>
            /// 権限拒否権限(ファイル情報編集(自分のみ))
            /// </summary>
            DenyEditOwnFile         = 0x0100000010000000,

            /// <summary>
            /// 権限拒否権限(ファイル情報編集(組織番号なし))
            /// </summary>
            DenyEditNoOIDFile       = 0x0100000020000000,

            /// <summary>
            /// 権限拒否権限(ファイル分類編集)
            /// </summary>
            DenyEditClassify        = 0x0100000040000000,

            /// <summary>
            /// 権限拒否権限(ブックマーク編集)
            /// </summary>
            DenyEditBookmark        = 0x0100000080000000,

            /// <summary>
            /// 権限拒否権限(スナップショット編集)
            /// </summary>
            DenyEditSnapshot        = 0x0100000100000000,

            /// <summary>
            /// 権限拒否権限(プロパティ編集)
            /// </summary>
            DenyEditProperty        = 0x0100000200000000,

            /// <summary>
            /// 権限拒否権限(録画後アップロードデータ閲覧)
            /// </summary>
            DenyUnprocessed         = 0x0100000400000000,

            /// <summary>
            /// 権限拒否権限(ファイル検証)
            /// </summary>
            DenyVerifyFile          = 0x0100000800000000,

            /// <summary>
            /// 権限拒否権限(ファイル編集)
            /// </summary>
            DenyRedactFile          = 0x0100001000000000,

            /// <summary>
            /// 権限拒否権限(ファイル公開システムアップロード)
            /// </summary>
            DenyPublishFile         = 0x0100002000000000,

        #endregion

        #region システム管理用
            /// <summary>
            /// システム予約ビットマスク
            /// </summary>
            SystemMask              = 0x0F00000000000000,

            /// <summary>
            /// 予約ビットマスク
            /// </summary>
            SpecialMask             = unchecked((long)0xF000000000000000),

            /// <summary>
            /// 特殊権限：システム管理者権限
            /// </summary>
            Admin                   = unchecked((long)0x8000000000000000),

            /// <summary>
            /// 特殊権限：制限なし
            /// </summary>
            NoLimit                 = 0x4000000000000000,
        #endregion

        #region ShareFile権限

            /// <summary>
            /// 閲覧拒否
            /// </summary>
            SystemDeny               = 0x0100000000000000,

            /// <summary>
            /// 編集
            /// </summary>
            Release_ModEditAV        = 0x2000000000000000,
        #endregion
        // BEC(014)での呼び名
        None = 0,
        ALL_PERMISSION = NoLimit,
        CONTENTS_IMPORT = RegAV,
        IMPORT_CONTENTS = RegAV,
        CONTENTS_EVIDENCE = ChkEvdidence,
    }

    #region 特殊文字列定義
    /// <summary>
    /// システムで使用するシステム文字列種別定義
    /// </summary>
    public class TagKeyNameSpecial
    {
        /// <summary>
        /// Each key's text equals its field name. The text is the key itself: renaming a field
        /// leaves the key unchanged, while editing the text changes the key for every user of the
        /// field.
        /// </summary>
        public static string MaxUploadRetryNum = "MaxUploadRetryNum";

        public static string MaxFTPRetryNum = "MaxFTPRetryNum";

        public static string FTPRetryIntervalSec = "FTPRetryIntervalSec";

        public static string UploadRetryIntervalSec = "UploadRetryIntervalSec";
    }
    #endregion

    #region FormTagManageInfo用
    /// <summary>
    /// ファイル情報画面起動モード定義
    /// </summary>
    public enum FileInfoMode
    {
        /// <summary>
        /// ファイル情報の閲覧者・登録者モード
        /// </summary>
        Owner = 0,

        /// <summary>
        /// ファイル情報の担当組織者者・閲覧者モード
        /// </summary>
        CheckerManage,

        /// <summary>
        /// ファイル情報の権限確認者モード
        /// </summary>
        CheckerPermission,
    }

    /// <summary>
    /// 編集情報クラス画面起動モード定義
    /// </summary>
    public enum EditInfoMode
    {
        /// <summary>
        /// カメラ設定
        /// </summary>
        CameraSettingMode = 0,

        /// <summary>
        /// ユーザ情報(無効化・割当グループ変更)
        /// </summary>
        UserInfoMode,

        /// <summary>
        /// グループ情報
        /// </summary>
        GroupInfoMode,
    }
    #endregion
}
#endregion	FORM解析配列
