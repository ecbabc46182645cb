using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using static RemoteObjectWCam.WearableCameraInfo;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// BWC通信モジュール
    /// </summary>
    public interface IWCamManager : IBaseManager, IDisposable
    {
        /// <summary>
        /// BWC(WcamAgent)側情報書込み
        /// </summary>
        /// <param name="camInfo">アップロード用情報</param>
        /// <param name="wCamErrId">BWC(WcamAgent)側処理結果エラーコード</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID SetWCamUploadWCamInfo(
            CameraInfo camInfo,
            out RemoteObjectWCam.WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId,
            out DBErrorInfo err
            );

        /// <summary>
        /// BWCサブネット設定
        /// </summary>
        /// <param name="subnetList">サブネット設定情報</param>
        /// <param name="wCamErrId">BWC(WcamAgent)側処理結果エラーコード</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID SetSubnetSetting(
            SubnetInfo subnetList,
            out RemoteObjectWCam.WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId,
            out DBErrorInfo err
            );

        /// <summary>
        /// 貸出人バッジID更新
        /// </summary>
        /// <param name="newOfficerId">貸出人バッジID更新情報</param>
        /// <param name="wCamErrId">BWC側処理結果エラーコード</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID SetWCamUploadOfficerId(
            int userId,
            string key,
            string oldOfficerId,
            string newOfficerId,
            string serial,
            out RemoteObjectWCam.WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId,
            out DBErrorInfo err
            );

        /// <summary>
        /// BWCLED制御
        /// </summary>
        /// <param name="macAddress">対象BWCのMACアドレス</param>
        /// <param name="wCamErrId">BWC(WcamAgent)側処理結果エラーコード</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID SetWCamUploadLED(
            string macAddress,
            out RemoteObjectWCam.WearableCameraEnumInfo.WCAM_ERR_ID wCamErrId,
            out DBErrorInfo err
            );

        /// <summary>
        /// パフォーマンスモニタ情報取得
        /// </summary>
        /// <param name="param">配下BWCネットワーク情報＝指定するBWCのネットワーク情報の取得単位</param>
        /// <param name="result">フロント配下BWC
        /// Dictionary＝装着者 情報
        /// 　Key＝officer_id(string)
        /// 　Value＝パフォーマンスモニタ情報
        ///   Dictionary＝パフォーマンスモニタ情報
        ///     　Key＝モニタパラメータ
        ///     　Value＝モニタ値
        /// </param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID GetWCamInfo(
            SubnetInfo param,
            out Dictionary<string, object> result,
            out DBErrorInfo err
            );

        /// <summary>
        /// カメラ設定情報取得
        /// </summary>
        /// <param name="result">カメラ設定情報</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID GetCameraSetting(
            out Dictionary<string,object> result,
            out DBErrorInfo err
            );

        /// <summary>
        /// サブネット設定情報取得
        /// </summary>
        /// <param name="subnetList">サブネットリスト情報</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID GetSubnetSetting(
            out List<SubnetInfo.Subnet> subnetList,
            out DBErrorInfo err
            );

        /// <summary>
        /// カメラ更新ステータス取得
        /// </summary>
        /// <param name="WCamStatus">カメラ更新ステータス情報</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID GetWCamUploadStatus(
            out Dictionary<string, object> WCamStatus,
            out DBErrorInfo err
            );

        /// <summary>
        /// BWCアップロードログ書込み
        /// </summary>
        /// <param name="logInfo">BWCアップロードログ情報</param>
        BesErrorID SetWCamUpdateLog(
            List<WCamUpdateLog> logInfo
            );

        /// <summary>
        /// カメラライセンス取得
        /// </summary>
        /// <param name="WCamLicense">カメラライセンス情報</param>
        /// <param name="err">BES側処理結果エラー理由</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID GetWCamLicense(
            out LicenseInfo.License WCamLicense,
            out DBErrorInfo err
            );

        /// <summary>
        /// BWCカメラ情報検索(MAC)
        /// </summary>
        /// <param name="param">検索条件</param>
        /// <param name="wcamInfo">WCAMINFO</param>
        /// <param name="error">エラー情報</param>
        /// <returns>BES側処理結果エラーコード</returns>
        BesErrorID SearchBwc(BwcSearchParam param, out  WcamInfoInfo wcamInfo, out DBErrorInfo error);

        /// <summary>
        /// 機器認証IN情報要求リクエスト
        /// </summary>
        /// <param name="serial">VPU_Serial</param>
        /// <param name="reqKey">リクエストキー</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        BesErrorID GetBWCShiftChangeInfoRequest(string serial, out String reqKey, out DBErrorInfo err);
        /// <summary>
        /// 機器認証IN要求結果取得
        /// </summary>
        /// <param name="reqKey">リクエストキー</param>
        /// <param name="result">バインドデータ</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        BesErrorID GetBWCShiftChangeInfoResult(string reqKey, out BWCShiftChangeDispInfo result, out DBErrorInfo err);
        /// <summary>
        /// 機器認証OUT要求
        /// </summary>
        /// <param name="serial">VPU_Serial</param>
        /// <param name="param">バインドデータ</param>
        /// <param name="reqKey">リクエストキー</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        BesErrorID SetBWCShiftChangeInfoRequest(string serial, BWCShiftChangeInfo param, out string reqKey, out DBErrorInfo err);
        /// <summary>
        /// 機器認証OUT結果取得
        /// </summary>
        /// <param name="reqKey">リクエストキー</param>
        /// <param name="err">エラー情報</param>
        /// <returns></returns>
        BesErrorID SetBWCShiftChangeInfoResult(string reqKey, out DBErrorInfo err);

    }
}
