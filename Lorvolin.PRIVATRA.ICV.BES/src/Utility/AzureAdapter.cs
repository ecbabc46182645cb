using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    using AzureHTTPStatus = Utility.HTTP_STATUS_CODE;

    public enum AzureHTTPProtocol
    {
        HTTP,
        HTTPS,
    }

    /// <summary>
    /// HTTP_SUCCESS is 0, not 200, and HTTP_OTHER_ERROR (-1) covers any status not listed. Callers
    /// must test against HTTP_SUCCESS and never against a raw HTTP code.
    /// </summary>
    public enum HTTP_STATUS_CODE
    {
        HTTP_INVALIDREQUEST = 400,
        HTTP_NOTFOUND = 404,
        HTTP_CONFLICT = 409,
        HTTP_PRECONDITIONFAILED = 412,
        HTTP_RANGENOTSATISFIABLE = 416,
        HTTP_INTERNALSERVERERROR = 500,
        HTTP_TIMEOUT = 408,
        HTTP_OTHER_ERROR = -1,
        HTTP_SUCCESS = 0,
        SUCCESS = HTTP_SUCCESS,
    }

    /// <summary>
    /// Every operation returns an HTTP_STATUS_CODE instead of throwing. Out parameters are
    /// meaningful only when the result is HTTP_SUCCESS.
    /// </summary>
    internal interface IAzureClient
    {
        /// <summary>
        /// ファイル一覧取得
        /// </summary>
        /// <param name="filePath">指定パスの配下フォルダ、ファイル一覧を取得。</param>
        /// <param name="blobInfoList">BLOB情報リスト</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus ListBlobs(string filePath, out List<BlobInfo> blobInfoList);

        /// <summary>
        /// BLOBアップロード
        /// </summary>
        /// <param name="localFilePath">アップロードファイルパス※フォルダを指定することも可能</param>
        /// <param name="azureFilePath">アップロード先BLOBパス</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus PutBlob(string localFilePath, string azureFilePath);

        /// <summary>
        /// BLOBダウンロード
        /// </summary>
        /// <param name="filePath">ダウンロードBLOBパス　※指定BLOBパスの配下フォルダ・ファイルを指定することも可能</param>
        /// <param name="outputFilePathByCaller">ダウンロード先ファイルパス</param>
        /// <param name="outputFilePath">出力ファイルパス</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus GetBlob(string filePath, string outputFilePathByCaller, out string outputFilePath, IBESClient besclient = null);

        /// <summary>
        /// BLOB削除
        /// </summary>
        /// <param name="filePath">削除BLOBパス　※指定BLOBパスの配下フォルダ・ファイルを指定することも可能</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus DeleteBlob(string filePath);

        /// <summary>
        /// BLOBコピー
        /// </summary>
        /// <param name="filePath">コピー元BLOBパス</param>
        /// <param name="copyfilename">コピー先BLOBパス</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus CopyBlob(string filePath, string copyfilename);

        /// <summary>
        /// BLOB移動
        /// </summary>
        /// <param name="azureFromPath">移動元BLOBパス</param>
        /// <param name="azureToPath">移動先BLOBパス</param>
        /// <returns>実行結果（HTTP_STATUS_CODE）</returns>
        AzureHTTPStatus MoveBlob(string azureFromPath, string azureToPath);

        /// <summary>
        /// サブフォルダ情報取得
        /// </summary>
        /// <param name="filePath">サブフォルダ情報取得対象BLOBパス</param>
        /// <param name="subFolderList">サブフォルダリスト</param>
        AzureHTTPStatus GetSubFolderInfo(string filePath, out List<string> subFolderList);
        // 2022/03/15 【IRサイズ情報取得追加対応】
        /// <summary>
        /// フォルダ容量取得（即配下の容量）
        /// </summary>
        /// <param name="filePath">容量取得対象BLOBパス</param>
        /// <param name="fileSize">ファイルサイズ(Byte単位)</param>
        AzureHTTPStatus GetFileSizeInFolder(string filePath, out long fileSize);
        // 2022/03/15 【IRサイズ情報取得追加対応　END】

        // 2022/03/16 【IRサイズ取得対応】

        AzureHTTPStatus GetAllFileSizeInFolder(string filePath, out long fileSize);
        // 2022/03/16 【IRサイズ取得対応　END】
    }

    /// <summary>
    /// Lets a long Azure transfer poll the caller for cancellation.
    /// </summary>
    public interface IBESClient
    {
        bool IsCancel();
    }
}
