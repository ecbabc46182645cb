/*
 * Constants for the storage REST clients: the x-ms-version value, the shared-key scheme prefix,
 * the default block size, HTTP verbs, header names and fixed header values. The block size is 4 *
 * 1024 * 1024 = 4,194,304 bytes. AzureDataMovementClient uses HEADER_REQUEST_ID_KIND as the prefix
 * of each download's client request id.
 */
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// AzureStorageConstants
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "-constants")] // 機密情報を含むため、難読化させる
    public class AzureStorageConstants
    {

        /// <summary>
        /// 以下資料より引用「x-ms-version」部分
        /// http://msdn.microsoft.com/ja-jp/library/azure/dd135733.aspx
        /// </summary>
        public const string STORAGE_VERSION = "2014-02-14";
        /// <summary>
        /// 「Authorization」ヘッダー用定数
        /// </summary>
        public const string SharedKeyAuthorizationScheme = "SharedKey ";
        /// <summary>
        /// Blockサイズの初期値
        /// </summary>
        public const int BLOB_BLOCK_SIZE = 4 * 1024 * 1024;

        /// <summary>
        /// HTTPメソッド（GETを示す定数）
        /// </summary>
        public const string VERB_GET = "GET";

        /// <summary>
        /// HTTPメソッド（PUTを示す定数）
        /// </summary>
        public const string VERB_PUT = "PUT";

        /// <summary>
        /// HTTPメソッド（DELETEを示す定数）
        /// </summary>
        public const string VERB_DELETE = "DELETE";

        // 以下ヘッダー情報に関する定数
        public const string HEADER_REQUEST_ID_KIND = "ICV UEMS ";
        /// <summary>
        /// BlockBlob is the value the Blob service accepts in x-ms-blob-type to create a block
        /// blob.
        /// </summary>
        public const string HEADER_BLOB_TYPE = "BlockBlob";
        /// <summary>
        /// The generic binary content type, which leaves the stored bytes without a more specific
        /// media type.
        /// </summary>
        public const string HEADER_CONTENT_TYPE = "application/octet-stream";

        // 以下ヘッダーに関する定数
        public const string HEADER_AUTHORIZATION = "Authorization";
        public const string HEADER_X_MS_DATE = "x-ms-date";
        public const string HEADER_X_MS_VERSION = "x-ms-version";
        public const string HEADER_X_MS_CLIENT_REQUEST_ID = "x-ms-client-request-id";
        public const string HEADER_X_MS_BLOB_TYPE = "x-ms-blob-type";
        /// <summary>
        /// x-ms-copy-source is the standard header that carries the source blob URL of a Copy Blob
        /// request.
        /// </summary>
        public const string HEADER_X_MS_CLIENT_COPY_SOURCE = "x-ms-copy-source";

    }
}
