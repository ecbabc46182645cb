using System;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// User managementインタフェース
    /// </summary>
    public interface IUserManager : IBaseManager
    {
        #region ユーザー管理

        /// <summary>
        /// ユーザ情報を追加する
        /// </summary>
        /// <param name="userSet">追加に必要な情報</param>
        /// <param name="encPasswd">パスワードの暗号化</param>
        /// <param name="userID">追加したユーザのID</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID Add(UserSet userSet, bool encPasswd, out int userID, out DBErrorInfo err);

        /// <summary>
        /// ユーザ情報を変更する
        /// </summary>
        /// <param name="changeInfo">変更情報</param>
        /// <param name="encPass">パスワードの暗号化</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID ChangeInfo(UserChangeInfo changeInfo, bool encPass, out DBErrorInfo err);

        /// <summary>
        /// ユーザ情報を削除する
        /// </summary>
        /// <param name="userDel">削除情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID Del(UserDel userDel, out DBErrorInfo err);

        #endregion

        #region コンテンツ個人別お気に入り管理

        /// <summary>
        /// ユーザの動画検索条件情報を1件追加する
        /// </summary>
        /// <param name="vsSet">追加に必要な情報</param>
        /// <param name="searchID">追加した検索条件のID</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID AddContentsSearchInfo(UserContentsSearchSet vsSet, out int searchID, out DBErrorInfo err);

        /// <summary>
        /// ユーザの動画検索条件情報を変更する
        /// </summary>
        /// <param name="changeInfo">変更情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID ChangeContentsSearchInfo(UserChangeContentsSearch changeInfo, out DBErrorInfo err);

        /// <summary>
        /// ユーザの動画検索条件情報を1件削除する
        /// </summary>
        /// <param name="vsDel">削除に必要な情報</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID DelContentsSearchInfo(UserContentsSearchDel vsDel, out DBErrorInfo err);

        /// <summary>
        /// ユーザの動画検索条件情報を検索する。
        /// </summary>
        /// <param name="param">ユーザの動画検索条件情報検索条件</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchContentsSearchInfo(UserSearchContentsSearch param, out UserSearchContentsSearchResult result, out DBErrorInfo err);

        #endregion

        #region ユーザ情報検索

        /// <summary>
        /// ユーザ情報を検索する
        /// </summary>
        /// <param name="param">ユーザ情報検索条件</param>
        /// <param name="userInfo">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetUserInformation(UserGetInformation param, out UserDetailInfo userInfo, out DBErrorInfo err);

        /// <summary>
        /// ユーザ情報更新時刻を取得する
        /// </summary>
        /// <param name="updateTime">ユーザ情報更新時刻</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID GetUserInfoUpdateTime(out DateTime? updateTime, out DBErrorInfo err);

        #endregion

        #region ユーザ認証管理

        /// <summary>
        /// ユーザログインチェックを行う
        /// </summary>
        /// <param name="userLogin">ログイン認証に必要な情報</param>
        /// <param name="encPass">パスワードの暗号化</param>
        /// <param name="pid">処理中プロセスコード</param>
        /// <param name="id">認証に成功したユーザID</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID LoginCheck(UserLogin userLogin, bool encPass, ProcID pid, out int id, out DBErrorInfo err);

        /// <summary>
        /// ユーザログインを行う
        /// </summary>
        /// <param name="userLogin">ログイン認証に必要な情報</param>
        /// <param name="encPass">パスワードの暗号化</param>
        /// <param name="id">認証に成功したユーザID</param>
        /// <param name="besVersion">BESのバージョン</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID Login(UserLogin userLogin, bool encPass, out int id, out string besVersion, out DBErrorInfo err);

        /// <summary>
        /// ユーザログイン(FE用）を行う
        /// </summary>
        /// <param name="userLogin">ログイン認証に必要な情報</param>
        /// <param name="encPass">パスワードの暗号化</param>
        /// <param name="id">認証に成功したユーザID</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID LoginFE(UserLogin userLogin, bool encPass, out int id, out DBErrorInfo err);

        /// <summary>
        /// ログアウト情報を更新する
        /// </summary>
        /// <param name="hardwareInfo">HW情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID Logout(HardwareInfo? hardwareInfo = null);

        #endregion

        #region ユーザ情報取得
        /// <summary>
        /// ユーザ情報リストを検索する
        /// </summary>
        /// <param name="param">ユーザ情報検索条件</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchList(UserSearchParam param, out UserSearchResult result, out DBErrorInfo err);

        /// <summary>
        /// ユーザ情報全画面リストを検索する
        /// </summary>
        /// <param name="param">ユーザ情報全画面検索条件</param>
        /// <param name="result">検索結果</param>
        /// <param name="err">エラー発生時のDBエラー情報</param>
        /// <returns>処理結果ID</returns>
        BesErrorID SearchDetail(UserSearchParam param, out UserSearchResultDetail result, out DBErrorInfo err);
        #endregion

        #region スーパーユーザァ管理
        /// <summary>
        /// スーパーユーザ管理
        /// </summary>
        /// <param name="param">スーパーユーザ情報</param>
        /// <param name="err">エラー判断用クラス</param>
        BesErrorID BelongGroup(UserBelogGroupSet param, out DBErrorInfo err);
        #endregion

        #region ユーザ強制停止
        /// <summary>
        /// ユーザーのプロセスを停止する
        /// </summary>
        BesErrorID ProcStop();
        #endregion
    }
}
