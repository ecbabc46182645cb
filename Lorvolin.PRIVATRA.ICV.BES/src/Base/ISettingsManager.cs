using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Settings管理インタフェース
    /// </summary>
    public interface ISettingsManager : IBaseManager
    {
        #region ドライブ情報管理

        /// <summary>
        /// ドライブ情報を追加・削除する
        /// </summary>
        /// <param name="driveSet">削除ドライブ情報：追加の場合は使用しません</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID AddDelDrive(DriveSet driveSet, out DBErrorInfo err);

        /// <summary>
        /// 全ドライブ情報検索
        /// </summary>
        /// <param name="param">検索条件：指定なし</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchDrive(DriveSearchParam param, out DriveSearchResult result, out DBErrorInfo err);

        /// <summary>
        /// ドライブ情報変更
        /// </summary>
        /// <param name="changeInfo">変更情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID ChangeDriveInfo(DriveChangeInfo changeInfo, out DBErrorInfo err);

        /// <summary>
        /// 全論理ドライブ情報検索
        /// </summary>
        /// <param name="param">検索条件</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchLogicalDriveInfo(LogicalDriveSearchParam param, out LogicalDriveInfo result, out DBErrorInfo err);

        #endregion

        #region パスワードポリシーの取得および変更

        /// <summary>
        /// パスワードポリシーの設定を行います
        /// </summary>
        /// <param name="setting">パスワードポリシー設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetPasswordPolicy(PasswordSetting setting, out DBErrorInfo err);

        /// <summary>
        /// パスワードポリシーの取得を行います
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetPasswordPolicy(out PasswordSetting result, out DBErrorInfo err);

        #endregion

        #region スケジュールの取得および変更

        /// <summary>
        /// スケジュールの設定を行います
        /// </summary>
        /// <param name="setting">スケジュール設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetScheduleSetting(ScheduleSetting setting, out DBErrorInfo err);

        /// <summary>
        /// スケジュールの取得を行います
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetScheduleSetting(out ScheduleSetting result, out DBErrorInfo err);

        #endregion

        #region サーバーのネットワーク設定の取得及び変更

        /// <summary>
        /// サーバーのネットワーク設定の取得及び変更を行います
        /// </summary>
        /// <param name="setting">サーバーネットワークの設定の設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetServerNetworkSetting(ServerNetworkSetting setting, out DBErrorInfo err);

        /// <summary>
        /// サーバーのネットワーク設定の取得を行います
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetServerNetworkSetting(out ServerNetworkSetting result, out DBErrorInfo err);

        #endregion

        #region IPアドレス制限設定の取得及び変更

        /// <summary>
        /// IPアドレス制限設定の取得及び変更を行います
        /// </summary>
        /// <param name="ipSet">IPアドレス制限設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetIPAddressSetting(IPAddrSet ipSet, out DBErrorInfo err);

        /// <summary>
        /// IPアドレス制限設定の取得を行います
        /// </summary>
        /// <param name="param">検索条件</param>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetIPAddressSetting(IPAddrSearchParam param, out IPAddrSearchResult result, out DBErrorInfo err);

        #endregion

        #region データベースの取得および変更

        /// <summary>
        /// データベースサーバー情報の取得を行います
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchDataBaseServerInfo(out DBServerInfo result, out DBErrorInfo err);

        /// <summary>
        /// データベース情報を取得します
        /// </summary>
        /// <param name="param">検索条件"</param>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchDataBaseInfo(DBSearchParam param, out DBSearchResult result, out DBErrorInfo err);

        #endregion

        #region 動画保管用フォルダの作成

        /// <summary>
        /// 動画保管用フォルダの作成を行います
        /// </summary>
        /// <param name="param">作成パラメータ</param>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID CreateServerFolder(SrvFolderCreateParam param, out SrvFolderCreateResult result, out DBErrorInfo err);

        #endregion

        #region オンライン期限間隔の取得及び変更

        /// <summary>
        /// オンライン期限間隔を設定します
        /// </summary>
        /// <param name="setting">オンライン期限間隔設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetOtherSetting(OtherSetting setting, out DBErrorInfo err);

        /// <summary>
        /// オンライン期限間隔の取得を行います
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetOtherSetting(out OtherSetting result, out DBErrorInfo err);

        #endregion

        #region パスワード保存歴の取得及び変更

        /// <summary>
        /// パスワード保存歴の取得及び変更を行います
        /// </summary>
        /// <param name="setting">パスワード保存歴の設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SetPasswordSetting(PasswordHistorySetting setting, out DBErrorInfo err);

        /// <summary>
        /// バスワード保存歴を検索する
        /// </summary>
        /// <param name="param">取得条件</param>
        /// <param name="setting">バスワード保存歴の設定情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        BesErrorID GetPasswordSetting(PasswordHistorySearchParam param, out PasswordHistorySetting setting, out DBErrorInfo err);

        #endregion

        #region 禁止ユーザー情報及びアカウント情報及び動画ファイルの管理
        /// <summary>
        /// ライセンス情報を取得する
        /// </summary>
        BesErrorID GetLicenseInfo(LicenseSearchParam param, out LicenseSearchResult result, out DBErrorInfo info);
        #endregion

        #region ドライブ設定の強制削除
        /// <summary>
        /// ドライブ設定の強制削除
        /// </summary>
        BesErrorID DeleteDrive(out DBErrorInfo err);
        #endregion

        #region DA設定情報の取得
        /// <summary>
        /// ＤＡ設定情報の取得
        /// </summary>
        BesErrorID GetDASettingInfo(out DASetting DASettingInfo, out DBErrorInfo info);
        #endregion

        #region FE購入版機能使用可否情報取得
        /// <summary>
        /// FE購入版機能使用可否情報を取得します
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="info">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果のエラーID</returns>
        BesErrorID GetFeatureEnabled(out FeatureEnabledInfo result, out DBErrorInfo info);
        #endregion

        #region 使用可能容量取得
        /// <summary>
        /// 使用可能容量を取得します
        /// </summary>
        /// <param name="param">検索条件</param>
        /// <param name="result">結果</param>
        /// <param name="info">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果のエラーID</returns>
        BesErrorID GetPermittedStorage(GetPermittedStorageParam param, out PermittedStorageInfo result, out DBErrorInfo info);
        #endregion

        #region ストリーミング設定情報設定
        /// <summary>
        /// ストリーミング設定情報の更新または削除を行います
        /// </summary>
        /// <param name="param">ストリーミング設定情報変更パラメータ</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果のエラーID</returns>
        BesErrorID SetStreamingRules(StreamingRulesChangeParam param, out DBErrorInfo err);
        #endregion

        #region ストリーミング設定情報取得
        /// <summary>
        /// ストリーミング設定情報の検索を行います
        /// </summary>
        /// <param name="param">ストリーミング設定情報検索条件パラメータ</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果のエラーID</returns>
        BesErrorID GetStreamingRules(StreamingRulesSearchParam param, out StreamingRulesSearchResult result, out DBErrorInfo err);
        #endregion

        #region 割当基準日取得
        /// <summary>
        /// 割当基準日取得
        /// </summary>
        BesErrorID GetReallocateBaseDateType(out ReallocateBaseDateType raDateType, out DBErrorInfo err);
        #endregion

        #region 削除ボックスの設定更新
        /// <summary>
        /// 削除ボックス設定更新
        /// </summary>
        BesErrorID SetSystemSettingForDrive(SystemSettingInfoForDrive ssInfo, out DBErrorInfo err);
        #endregion

        #region ログ設定の更新
        /// <summary>
        /// ログ設定更新
        /// </summary>
        BesErrorID SetSystemSettingForLog(SystemSettingInfoForLog ssInfo, out DBErrorInfo err);
        #endregion

        #region アップロードビデオ受信失敗情報の取得
        /// <summary>
        /// アップロードビデオ受信失敗情報の取得
        /// </summary>
        BesErrorID GetUploadVideoInboxNG(out UploadVideoInboxNGSettingInfo result, out DBErrorInfo err);
        #endregion

        #region BES日時取得
        /// <summary>
        /// BES日時取得
        /// </summary>
        BesErrorID GetBESDateTimeNow(out BESDateTimeNowInfo result, out DBErrorInfo err);
        #endregion

        #region ネットワーク認証用ファイルのリモート更新設定
        /// <summary>
        /// ネットワーク認証用ファイルのリモート更新設定
        /// </summary>
        BesErrorID SetNWAuthFileRemoteUpdateSetting(NWAuthFileRemoteUpdateSettingInfo setting, out DBErrorInfo err);
        /// <summary>
        /// ネットワーク認証用ファイルのリモート更新設定取得
        /// </summary>
        BesErrorID GetNWAuthFileRemoteUpdateSetting(out NWAuthFileRemoteUpdateSettingInfo result, out DBErrorInfo err);
        #endregion
    }
}
