/*
 * Wraps the Azure Blob storage REST interface with hand-built HttpWebRequest calls that list,
 * upload, download, delete, copy and move blobs in one container. SignRequest signs every request
 * with the account's Shared Key. Each request-sending method runs its own retry loop, which
 * repeats only while the mapped result is HTTP_TIMEOUT and draws on the read or write retry count.
 * ConvertRetValueFromHttpStatusCode turns status codes into HTTP_STATUS_CODE values, and failures
 * are written through BesOutputLog with the container, the path and the last HTTP status. MoveBlob
 * reads the copy status that CopyBlob keeps in instance state, and the folder-size and subfolder
 * helpers all build on ListBlobs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Web;

using System.Data;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.COMMON;

using Lorvolin.PRIVATRA.ICV.Encryptions;
namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// Holds connection settings only. Apart from lastCopyStatus, no method changes instance state,
    /// so calls differ only by their arguments.
    /// </summary>
    public class AzureClient : IAzureClient
    {
        #region Variables Declaration
        /// <summary>
        /// Storage account name. It goes into both the SharedKey Authorization header and the
        /// canonicalized resource that SignRequest hashes, so it has to name the account that
        /// baseUrl points at.
        /// </summary>
        protected string accountName = null;
        /// <summary>
        /// Base64 account key, decoded on every SignRequest call. A value that is not valid Base64
        /// makes Convert.FromBase64String throw inside the attempt, and the retry loop turns that
        /// into HTTP_OTHER_ERROR.
        /// </summary>
        protected string accountKey = null;
        protected string containerName = null;
        /// <summary>
        /// Timeouts are in seconds. Every request multiplies them by 1000 for
        /// HttpWebRequest.Timeout and for the timeout query value, so 30 gives 30000.
        /// </summary>
        protected int readTimeout = 0;
        protected int writeTimeout = 0;

        /// <summary>
        /// Extra attempts allowed after the first, used only while the result stays HTTP_TIMEOUT. A
        /// count of 2 gives up to three attempts and 0 gives one; a negative count sends nothing
        /// and returns HTTP_TIMEOUT.
        /// </summary>
        protected int readRetryCount = 0;
        protected int writeRetryCount = 0;

        /// <summary>
        /// Every URL starts with this endpoint, followed by '/', the container and the blob path,
        /// so a trailing slash here would double the separator.
        /// </summary>
        protected string baseUrl = null;

        // x-ms-copy-status of the last copy the service accepted ("success" or "pending")
        private string lastCopyStatus = null;

        #endregion

        #region Initialize Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="accountName"></param>
        /// <param name="storageAccountKey"></param>
        /// <param name="container"></param>
        /// <param name="baseUrl"></param>
        public AzureClient(
            string container,
            string accountName,
            string storageAccountKey,
            string baseUrl,
            int writeTimeout,
            int readTimeout,
            int readRetryCount,
            int writeRetryCount,
            AzureHTTPProtocol protocol)
        {
            // Only stores the settings; nothing is checked or contacted until a method sends a
            // request.
            this.containerName = container;
            this.accountName = accountName;
            this.accountKey = storageAccountKey;

            this.writeTimeout = writeTimeout;
            this.readTimeout = readTimeout;
            this.readRetryCount = readRetryCount;
            this.writeRetryCount = writeRetryCount;

            this.baseUrl = baseUrl;
        }
        #endregion

        #region Public Method

        /// <summary>
        /// ファイル一覧を取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE ListBlobs(string filePath, out List<BlobInfo> blobInfoList)
        {
            // Starting at HTTP_TIMEOUT lets the loop make its first pass; any other result,
            // success or failure, ends the loop after that attempt.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
            int retryCount = this.readRetryCount;

            // The list is created before any request, so callers get an empty list rather than
            // null when every attempt fails.
            blobInfoList = new List<BlobInfo>();

            HttpWebResponse hwp = null;
            int lastHttpStatusCode = 0;
            while (retryCount >= 0 &&
                   ret == HTTP_STATUS_CODE.HTTP_TIMEOUT)
            {
                retryCount--;

                try
                {
                    // Backslashes become '/' because blob names use '/' between folders. The
                    // result is sent as a plain string prefix, so 'docs' also matches
                    // 'docs2/b.txt'.
                    string azureFilePath = filePath.Replace("\\", "/");

                    // Container-level list request. The query string becomes part of the signed
                    // string, so it must be final before SignRequest runs.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                        string.Format("{0}/{1}?restype=container&comp=list&prefix={2}&timeout={3}", this.baseUrl, containerName, EscapeBlobPath(azureFilePath), this.readTimeout * 1000));

                    // タイムアウト設定
                    req.Timeout = this.readTimeout * 1000;

                    // ヘッダー設定
                    DateTime date = DateTime.UtcNow;
                    // RFC 1123 time in invariant culture for x-ms-date; it is signed as one of the
                    // x-ms headers.
                    string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                    req.Method = "GET";
                    req.Headers.Add("x-ms-date", messageDate);
                    req.Headers.Add("x-ms-version", "2014-02-14");
                    // A new GUID per attempt gives each retry its own client request id.
                    req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());

                    // 認証追加
                    string authorization = SignRequest(req);
                    // Added after SignRequest because the signature covers only what is set at
                    // that point. Every x-ms header and the content length must be in place before
                    // signing.
                    req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                    // 送信
                    hwp = (HttpWebResponse)req.GetResponse();

                    // 受信された内容を取得
                    Stream stream = null;
                    StreamReader sr = null;
                    try
                    {
                        stream = hwp.GetResponseStream();

                        //XMLデータを解析
                        System.Xml.XmlDocument doc = new XmlDocument();
                        // The whole response is loaded before any node is read, so a parse failure
                        // adds no entries. It is rethrown and ends the loop as HTTP_OTHER_ERROR.
                        doc.Load(stream);

                        // 情報取得
                        XmlNodeList nodeList = doc.SelectNodes("/EnumerationResults/Blobs/Blob");
                        // Only Blob elements under EnumerationResults/Blobs are read. An empty
                        // listing leaves blobInfoList empty and still returns the mapped status,
                        // normally HTTP_SUCCESS.
                        if (nodeList != null && nodeList.Count > 0)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                // Each Blob must carry Name, Properties/Content-Length and
                                // Properties/Last-Modified. A missing element or an unparsable
                                // value throws, and the call ends as HTTP_OTHER_ERROR keeping the
                                // entries already added.
                                string currentFileName = node.SelectNodes("Name")[0].InnerText;
                                long currentFileLength = long.Parse(node.SelectNodes("Properties/Content-Length")[0].InnerText);
                                DateTime currentFileLastModifyDate = DateTime.Parse(node.SelectNodes("Properties/Last-Modified")[0].InnerText);
                                // For the name 'docs/sub/a.txt' this gives FileName 'a.txt', Path
                                // 'docs/sub/a.txt' and Url baseUrl + '/' + container +
                                // '/docs/sub/a.txt'. Url is built from the raw name without
                                // EscapeBlobPath.
                                string[] currentFilePath = currentFileName.Split('/');

                                BlobInfo b =
                                    new BlobInfo()
                                    {
                                        Url = this.baseUrl + "/" + containerName + "/" + currentFileName,
                                        FileName = currentFilePath[currentFilePath.Length - 1],
                                        Path = currentFileName,
                                        Length = currentFileLength,
                                        LastModifiedDate = currentFileLastModifyDate
                                    };

                                blobInfoList.Add(b);
                            }
                        }

                        // Reached only for statuses that GetResponse did not throw on, so the
                        // result here is normally HTTP_SUCCESS.
                        ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            try { sr.Close(); }
                            catch { }
                        }
                        if (stream != null)
                        {
                            try { stream.Close(); }
                            catch { }
                        }
                    }
                }
                catch (WebException e)
                {
                    // A protocol error carries the service's status. The mapper turns 408 or 504
                    // back into HTTP_TIMEOUT, so the loop retries those, and a client-side timeout
                    // retries directly. Any other failure becomes a non-timeout code and stops the
                    // loop.
                    if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                    {
                        ret = ConvertRetValueFromHttpStatusCode(((HttpWebResponse)e.Response).StatusCode);
                    }
                    else if (e.Status == WebExceptionStatus.Timeout)
                    {
                        ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                    else
                    {
                        ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    if (e.Response != null)
                    {
                        // Used only for the event log. It holds the status of the latest failed
                        // attempt that had a response and stays 0, logged as '-', when none did.
                        lastHttpStatusCode = (int)((HttpWebResponse)e.Response).StatusCode;
                        e.Response.Close();
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    // Any non-web exception, such as a parse error or a bad key, ends the loop
                    // because the result is no longer HTTP_TIMEOUT.
                    ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    continue;
                }
                finally
                {
                    // Runs on every path out of the attempt. Errors from Close are swallowed so
                    // they cannot replace the attempt's result.
                    if (hwp != null)
                    {
                        try { hwp.Close(); }
                        catch { }
                    }
                }
            }

            // イベントログ出力
            try
            {
                // Logging is skipped when the process name contains 'BEA', and it is wrapped in an
                // empty catch, so a logging failure never changes the returned status.
                if (!Process.GetCurrentProcess().ProcessName.Contains("BEA"))
                {
                    if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
                    {
                        BesOutputLog.OutputHTTPEventLog(
                            BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureError",
                            new object[] { this.containerName, "-", lastHttpStatusCode != 0 ? (object)lastHttpStatusCode : (object)"-" }),
                            false);
                    }
                }
            }
            catch { }
            return ret;
        }


        #region Put

        /// <summary>
        /// ファイルをアップロード
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="azureFilePath"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE PutBlob(string localFilePath, string azureFilePath)
        {
            // Uploads in two phases. Each chunk is sent as an uncommitted block, then one
            // block-list request commits them in order; the blob takes the new content only when
            // that commit succeeds.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
            // A retry restarts from the first block, because the block list and the file stream
            // are created anew inside the loop.
            int retryCount = this.writeRetryCount;
            HttpWebResponse hwp = null;
            int lastHttpStatusCode = 0;

            while (retryCount >= 0 &&
                   ret == HTTP_STATUS_CODE.HTTP_TIMEOUT)
            {
                retryCount--;
                try
                {
                    //Put時の\区切りは使えないようなので/に
                    azureFilePath = azureFilePath.Replace("\\", "/");

                    // A missing or locked local file throws at OpenRead, and the call ends as
                    // HTTP_OTHER_ERROR without a retry.
                    FileInfo file = new FileInfo(localFilePath);

                    // 4MB単位でアップロードする
                    List<string> blockList = new List<string>();
                    using (FileStream inputStream = file.OpenRead())
                    {
                        int blockNum = 0;
                        int readSize = 0;
                        // 4096 * 1024 = 4,194,304 bytes per block. A 10,485,760-byte file goes up
                        // as blocks of 4,194,304, 4,194,304 and 2,097,152 bytes.
                        byte[] readBuffer = new byte[4096 * 1024];// 4MB

                        // Read may return fewer bytes than the buffer holds. readSize sets both
                        // Content-Length and the bytes written, so a short read just makes a
                        // smaller block. An empty file sends no blocks and commits an empty list.
                        while ((readSize = inputStream.Read(readBuffer, 0, readBuffer.Length)) > 0)
                        {
                            try
                            {
                                // 分割したファイルだとは分かるように、ブロックIDを設定する
                                string blockId = Convert.ToBase64String(Encoding.ASCII.GetBytes((blockNum++).ToString().PadLeft(10, '0')));

                                // The id built above is the counter zero-padded to ten digits,
                                // then Base64-encoded; block 7 becomes '0000000007' before
                                // encoding. Every id of the blob therefore has the same length. It
                                // is URL-encoded because Base64 can contain '+', '/' and '='.
                                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                                    string.Format("{0}/{1}/{2}?comp=block&blockId={3}&timeout={4}", this.baseUrl, containerName, EscapeBlobPath(azureFilePath), HttpUtility.UrlEncode(blockId), this.writeTimeout * 1000));

                                // タイムアウト設定
                                req.Timeout = this.writeTimeout * 1000;

                                // ブロックアップロードはメソッドにPUTを指定する
                                req.Method = "PUT";

                                // ヘッダー設定
                                DateTime date = DateTime.UtcNow;
                                string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                                req.Method = "PUT";
                                req.Headers.Add("x-ms-date", messageDate);
                                req.Headers.Add("x-ms-version", "2014-02-14");
                                req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());
                                // Content-Length must be set before signing because SignRequest
                                // hashes it. It equals readSize, the exact number of bytes written
                                // below.
                                req.ContentLength = readSize;
                                req.AllowWriteStreamBuffering = true;

                                // 認証追加
                                string authorization = SignRequest(req);
                                req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                                // The body is written after signing; the signature covers its
                                // length but not its content.
                                req.GetRequestStream().Write(readBuffer, 0, readSize);

                                // 送信
                                hwp = (HttpWebResponse)req.GetResponse();

                                // An id is recorded only after the service accepted its block, so
                                // the commit lists exactly the uploaded blocks in file order.
                                blockList.Add(blockId);

                                ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                            }
                            catch (WebException we)
                            {
                                // Block failures go to the outer catch, which ends this attempt.
                                // After a timeout, the next attempt starts over from the first
                                // block.
                                throw we;
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            finally
                            {
                                if (hwp != null)
                                {
                                    try { hwp.Close(); }
                                    catch { }
                                }
                            }
                        }//end of while ((readSize = inputStream.Read(readBuffer, 0, readBuffer.Length)) > 0)
                    }


                    #region 分割したファイルの後始末

                    try
                    {
                        // 分割したファイルだとは分かるように、ブロックIDを設定する
                        StringBuilder message = new StringBuilder();
                        // Each id is listed as Uncommitted, which selects the block just uploaded
                        // under that id. The order of the list sets the byte order of the
                        // committed blob.
                        message.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                        message.AppendLine("<BlockList>");
                        foreach (string currentBlockId in blockList)
                        {
                            message.AppendFormat("<Uncommitted>{0}</Uncommitted>", currentBlockId);
                        }
                        message.AppendLine("</BlockList>");

                        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                            string.Format("{0}/{1}/{2}?comp=blocklist&timeout={3}", this.baseUrl, containerName, EscapeBlobPath(azureFilePath), this.writeTimeout * 1000));

                        // タイムアウト設定
                        req.Timeout = this.writeTimeout * 1000;

                        // ブロックのコミットはメソッドにPUTを指定する
                        req.Method = "PUT";

                        // ヘッダー設定
                        DateTime date = DateTime.UtcNow;
                        string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                        req.Method = "PUT";
                        req.Headers.Add("x-ms-date", messageDate);
                        req.Headers.Add("x-ms-version", "2014-02-14");
                        req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());
                        // Using the character count as Content-Length works because the XML, the
                        // Base64 ids and the line breaks are all ASCII, so each character encodes
                        // to one byte.
                        req.ContentLength = message.Length;
                        req.AllowWriteStreamBuffering = true;

                        // 認証追加
                        string authorization = SignRequest(req);
                        req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                        req.GetRequestStream().Write(Encoding.ASCII.GetBytes(message.ToString()), 0, message.Length);

                        // 送信
                        hwp = (HttpWebResponse)req.GetResponse();

                        // The commit's result replaces the per-block results, so success here
                        // means the whole blob was committed.
                        ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                    }
                    catch (WebException webe)
                    {
                        // Rethrown to the outer handler, so commit failures follow the same retry
                        // and mapping rules as block failures.
                        throw webe;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        if (hwp != null)
                        {
                            try { hwp.Close(); }
                            catch { }
                        }
                    }
                    #endregion

                }
                catch (WebException e)
                {
                    // Mapped as in ListBlobs. Unlike ListBlobs, the failure log after this loop
                    // runs in every process and has no surrounding try/catch. It names the blob
                    // path already rewritten with '/'.
                    if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                    {
                        ret = ConvertRetValueFromHttpStatusCode(((HttpWebResponse)e.Response).StatusCode);
                    }
                    else if (e.Status == WebExceptionStatus.Timeout)
                    {
                        ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                    else
                    {
                        ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    if (e.Response != null)
                    {
                        lastHttpStatusCode = (int)((HttpWebResponse)e.Response).StatusCode;
                        e.Response.Close();
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    continue;
                }
            }
            // イベントログ出力
            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                //実際の失敗時のみ
                BesOutputLog.OutputHTTPEventLog(
                    BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureError",
                    new object[] { this.containerName, azureFilePath, lastHttpStatusCode != 0 ? (object)lastHttpStatusCode : (object)"-" }),
                    false);
            }
            return ret;
        }

        #endregion

        #region Get

        /// <summary>
        /// ファイルをダウンロード
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="outputFilePathByCaller"></param>
        /// <param name="outputFilePath"></param>
        /// <returns></returns>
        public virtual HTTP_STATUS_CODE GetBlob(string filePath, string outputFilePathByCaller, out string outputFilePath, IBESClient besClient = null)
        {
            // Downloads one blob to a local file: the caller's path if one is given, otherwise a
            // timestamped file in the shared temporary folder. outputFilePath reports the path
            // used and is set even when the download fails, so callers must check the status
            // first.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
            int retryCount = this.readRetryCount;

            // The temporary folder is created once per call, even when the caller supplies a path.
            // A null result makes Path.Combine throw inside the attempt, which ends it as
            // HTTP_OTHER_ERROR.
            string tempFolderName = CreateTemporaryFolder();
            outputFilePath = null;

            HttpWebResponse hwp = null;
            int lastHttpStatusCode = 0;
            while (retryCount >= 0 &&
                   ret == HTTP_STATUS_CODE.HTTP_TIMEOUT)
            {
                retryCount--;

                try
                {
                    #region 出力ファイル名を確定
                    if (string.IsNullOrEmpty(outputFilePathByCaller))
                    {
                        // Each attempt computes a fresh timestamped name, so the returned path
                        // belongs to the last attempt.
                        outputFilePath = CreateFilePath(tempFolderName, filePath);
                        try
                        {
                            // When filePath uses '\' instead of '/', the name can contain
                            // backslash folders, so the directory of the final path is created
                            // here. Errors are ignored and show up when the file is opened.
                            string directoryPath = Path.GetDirectoryName(outputFilePath);
                            if (!Directory.Exists(directoryPath))
                            {
                                Directory.CreateDirectory(directoryPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        outputFilePath = outputFilePathByCaller;
                    }
                    #endregion

                    string azureFilePath = filePath.Replace("\\", "/");

                    // A plain GET on the blob URL returns its content. The body is streamed to
                    // disk below.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                        string.Format("{0}/{1}/{2}?timeout={3}", this.baseUrl, containerName, EscapeBlobPath(azureFilePath), this.readTimeout * 1000));

                    // タイムアウト設定
                    req.Timeout = this.readTimeout * 1000;

                    // ヘッダー設定
                    DateTime date = DateTime.UtcNow;
                    string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                    req.Method = "GET";
                    req.Headers.Add("x-ms-date", messageDate);
                    req.Headers.Add("x-ms-version", "2014-02-14");
                    req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());

                    // 認証追加
                    string authorization = SignRequest(req);
                    req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                    // 送信
                    hwp = (HttpWebResponse)req.GetResponse();

                    // Only a 200 writes the file. Other success codes that GetResponse returns map
                    // to HTTP_SUCCESS without a file being written.
                    if (hwp.StatusCode == HttpStatusCode.OK)
                    {
                        // 受信された内容を取得
                        Stream stream = null;
                        StreamReader sr = null;
                        try
                        {
                            int size = 0;
                            byte[] readBytes = new byte[4096];
                            stream = hwp.GetResponseStream();

                            // FileMode.Create replaces any existing file at the target path. Data
                            // is copied in 4096-byte chunks, so the blob is never held whole in
                            // memory.
                            using (FileStream fs = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write))
                            {
                                while ((size = stream.Read(readBytes, 0, readBytes.Length)) > 0)
                                {
                                    fs.Write(readBytes, 0, size);
                                }
                                fs.Flush();
                            }

                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            if (sr != null)
                            {
                                try { sr.Close(); }
                                catch { }
                            }
                            if (stream != null)
                            {
                                try { stream.Close(); }
                                catch { }
                            }
                        }
                    }

                    ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                }
                catch (WebException e)
                {
                    // Mapped as in ListBlobs: 404 ends at once as HTTP_NOTFOUND, while 408, 504
                    // and client timeouts retry.
                    if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                    {
                        ret = ConvertRetValueFromHttpStatusCode(((HttpWebResponse)e.Response).StatusCode);
                    }
                    else if (e.Status == WebExceptionStatus.Timeout)
                    {
                        ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                    else
                    {
                        ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    if (e.Response != null)
                    {
                        lastHttpStatusCode = (int)((HttpWebResponse)e.Response).StatusCode;
                        e.Response.Close();
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    continue;
                }
                finally
                {
                    if (hwp != null)
                    {
                        try { hwp.Close(); }
                        catch { }
                    }
                }
            }

            // イベントログ出力
            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                //実際の失敗時のみ
                BesOutputLog.OutputHTTPEventLog(
                    BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureError",
                    new object[] { this.containerName, "-", lastHttpStatusCode != 0 ? (object)lastHttpStatusCode : (object)"-" }),
                    false);
            }
            return ret;
        }
        #endregion

        #region Delete

        /// <summary>
        /// ファイルをデリート
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE DeleteBlob(string filePath)
        {
            // Deletes one blob with a single signed DELETE per attempt, using the write timeout
            // and write retry count. A blob that does not exist ends at once as HTTP_NOTFOUND.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
            int retryCount = this.writeRetryCount;
            // Declared outside the loop so the failure log can name the path. It stays empty if an
            // attempt fails before the path is built, for example on a null filePath.
            string azureFilePath = string.Empty;
            HttpWebResponse hwp = null;

            int lastHttpStatusCode = 0;
            while (retryCount >= 0 &&
                   ret == HTTP_STATUS_CODE.HTTP_TIMEOUT)
            {
                retryCount--;

                try
                {
                    // エンコード
                    azureFilePath = filePath.Replace("\\", "/");

                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                        string.Format("{0}/{1}/{2}?timeout={3}", this.baseUrl, containerName, EscapeBlobPath(azureFilePath), this.writeTimeout * 1000));

                    // タイムアウト設定
                    req.Timeout = this.writeTimeout * 1000;

                    // ヘッダー設定
                    DateTime date = DateTime.UtcNow;
                    string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                    req.Method = "DELETE";
                    req.Headers.Add("x-ms-date", messageDate);
                    req.Headers.Add("x-ms-version", "2014-02-14");
                    req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());

                    // 認証追加
                    string authorization = SignRequest(req);
                    req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                    // 送信
                    hwp = (HttpWebResponse)req.GetResponse();
                    // Any success status, usually 202 for a delete, becomes HTTP_SUCCESS.
                    ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                }
                catch (WebException e)
                {
                    if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                    {
                        ret = ConvertRetValueFromHttpStatusCode(((HttpWebResponse)e.Response).StatusCode);
                    }
                    else if (e.Status == WebExceptionStatus.Timeout)
                    {
                        ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                    else
                    {
                        ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    if (e.Response != null)
                    {
                        lastHttpStatusCode = (int)((HttpWebResponse)e.Response).StatusCode;
                        e.Response.Close();
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    continue;
                }
                finally
                {
                    if (hwp != null)
                    {
                        try { hwp.Close(); }
                        catch { }
                    }
                }
            }

            // イベントログ出力
            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                //実際の失敗時のみ
                BesOutputLog.OutputHTTPEventLog(
                    BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureError",
                    new object[] { this.containerName, azureFilePath, lastHttpStatusCode != 0 ? (object)lastHttpStatusCode : (object)"-" }),
                    false);
            }

            return ret;
        }
        #endregion

        #region Move

        /// <summary>
        /// ファイルをムーブ
        /// </summary>
        /// <param name="azureFromPath"></param>
        /// <param name="azureToPath"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE MoveBlob(string azureFromPath, string azureToPath)
        {
            // Copy then delete. The source is deleted only after the copy returns success and
            // the service has finished it, so a failed or still pending copy leaves the source
            // untouched. If the delete fails, both blobs exist and the delete status is returned.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;

            // Copy
            ret = CopyBlob(azureFromPath, azureToPath);
            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                return ret;
            }
            // lastCopyStatus comes from the CopyBlob call just made, because CopyBlob reaches
            // success only after reading the header. A missing header leaves it null, which
            // compares unequal to 'pending' and lets the delete go ahead. The comparison ignores
            // case.
            if (string.Compare(lastCopyStatus, "pending", true) == 0)
            {
                return HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
            }

            // Delete
            ret = DeleteBlob(azureFromPath);

            return ret;
        }
        #endregion

        #region Copy

        /// <summary>
        /// ファイルをコピー
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="copyfilename"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE CopyBlob(string filePath, string copyfilename)
        {
            // Issues a server-side copy: a body-less PUT to the destination URL, with the source
            // URL in x-ms-copy-source. Both names refer to this container.
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
            int retryCount = this.writeRetryCount;
            HttpWebResponse hwp = null;

            // Kept outside the loop so the failure log names the destination path.
            string azureFilePathTo = string.Empty;

            int lastHttpStatusCode = 0;
            while (retryCount >= 0 &&
                   ret == HTTP_STATUS_CODE.HTTP_TIMEOUT)
            {
                retryCount--;

                try
                {
                    // エンコード
                    string azureFilePathFrom = filePath.Replace("\\", "/");
                    azureFilePathTo = copyfilename.Replace("\\", "/");

                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(
                        string.Format("{0}/{1}/{2}?timeout={3}", this.baseUrl, containerName, EscapeBlobPath(azureFilePathTo), this.writeTimeout * 1000));

                    // タイムアウト設定
                    req.Timeout = this.writeTimeout * 1000;

                    // コピーはメソッドにPUTを指定する
                    req.Method = "PUT";

                    // ヘッダー設定
                    DateTime date = DateTime.UtcNow;
                    string messageDate = date.ToString("R", System.Globalization.CultureInfo.InvariantCulture);

                    req.Method = "PUT";
                    req.Headers.Add("x-ms-date", messageDate);
                    req.Headers.Add("x-ms-version", "2014-02-14");
                    req.Headers.Add("x-ms-client-request-id", "ICV UEMS " + Guid.NewGuid());
                    // Copy source is an absolute URL in the same container. A copy within the same
                    // account can complete asynchronously; its copy status is only kept here (for
                    // MoveBlob), so 202 from the service counts as success.
                    req.Headers.Add("x-ms-copy-source", string.Format("{0}/{1}/{2}", this.baseUrl, containerName, EscapeBlobPath(azureFilePathFrom)));
                    // Setting 0 makes SignRequest write '0' on the Content-Length line instead of
                    // leaving it empty.
                    req.ContentLength = 0;

                    // 認証追加
                    string authorization = SignRequest(req);
                    req.Headers.Add("Authorization", string.Format("SharedKey {0}:{1}", this.accountName, authorization));

                    // 送信
                    hwp = (HttpWebResponse)req.GetResponse();
                    // Read before the status is mapped, so a successful copy always leaves its own
                    // copy status in the field. Failed attempts keep the previous value.
                    lastCopyStatus = hwp.Headers["x-ms-copy-status"];

                    ret = ConvertRetValueFromHttpStatusCode(hwp.StatusCode);
                }
                catch (WebException e)
                {
                    if (e.Status == WebExceptionStatus.ProtocolError && e.Response != null)
                    {
                        ret = ConvertRetValueFromHttpStatusCode(((HttpWebResponse)e.Response).StatusCode);
                    }
                    else if (e.Status == WebExceptionStatus.Timeout)
                    {
                        ret = HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                    else
                    {
                        ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    if (e.Response != null)
                    {
                        lastHttpStatusCode = (int)((HttpWebResponse)e.Response).StatusCode;
                        e.Response.Close();
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    continue;
                }
                finally
                {
                    if (hwp != null)
                    {
                        try { hwp.Close(); }
                        catch { }
                    }
                }
            }

            // イベントログ出力
            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                //実際の失敗時のみ
                BesOutputLog.OutputHTTPEventLog(
                    BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureError",
                    new object[] { this.containerName, azureFilePathTo, lastHttpStatusCode != 0 ? (object)lastHttpStatusCode : (object)"-" }),
                    false);
            }
            return ret;
        }
        #endregion

        #region Check

        /// <summary>
        /// 配下のフォルダ情報を取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="subFolderList"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE GetSubFolderInfo(string filePath, out List<string> subFolderList)
        {
            // Lists every blob under the prefix. For each blob at least two levels below filePath,
            // it adds the segment just below filePath. Entries are added per blob, so a subfolder
            // holding three deeper blobs appears three times.
            subFolderList = new List<string>();

            List<BlobInfo> blobInfoList = null;
            HTTP_STATUS_CODE ret = this.ListBlobs(filePath, out blobInfoList);

            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                return ret;
            }

            // Empty segments are dropped, so 'a/b', '/a/b/' and 'a//b' all count as two levels.
            // Backslashes are not converted here, so a path using '\' counts as a single segment.
            string[] inputFilePathArray = filePath.Split('/');

            List<string> filterdInputFilePathList = new List<string>();
            foreach (string currentInputFilePath in inputFilePathArray)
            {
                if (!string.IsNullOrEmpty(currentInputFilePath))
                {
                    filterdInputFilePathList.Add(currentInputFilePath);
                }
            }

            // With filePath 'a/b', blob 'a/b/c/d.txt' has four segments and 2 < 3, so 'c' is
            // added. Blob 'a/b/x.txt' has three segments and 2 < 2 fails, so files directly under
            // filePath add nothing.
            foreach (BlobInfo b in blobInfoList)
            {
                string[] currentFilePathArray = b.Path.Split('/');

                List<string> filterdcurrentFilePathList = new List<string>();
                foreach (string currentFilterdPath in currentFilePathArray)
                {
                    if (!string.IsNullOrEmpty(currentFilterdPath))
                    {
                        filterdcurrentFilePathList.Add(currentFilterdPath);
                    }
                }


                // 現在のフォルダより深い場合
                if (filterdInputFilePathList.Count < filterdcurrentFilePathList.Count - 1)
                {
                    // 配列に追加
                    subFolderList.Add(filterdcurrentFilePathList[filterdInputFilePathList.Count]);
                }
            }

            return ret;
        }


        /// <summary>
        /// 指定した位置のファイル　Byte数取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE GetFileSizeInFolder(string filePath, out long fileSize)
        {
            // Sums Length over the blobs exactly one level below filePath, counting segments as
            // GetSubFolderInfo does. If the listing fails, fileSize stays 0 and the listing's
            // status is returned.
            fileSize = 0;

            List<BlobInfo> blobInfoList = null;
            HTTP_STATUS_CODE ret = this.ListBlobs(filePath, out blobInfoList);

            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                return ret;
            }

            string[] inputFilePathArray = filePath.Split('/');

            List<string> filterdInputFilePathList = new List<string>();
            foreach (string currentInputFilePath in inputFilePathArray)
            {
                if (!string.IsNullOrEmpty(currentInputFilePath))
                {
                    filterdInputFilePathList.Add(currentInputFilePath);
                }
            }

            // With filePath 'a/b', blob 'a/b/x.txt' has three segments and 2 == 3 - 1, so it
            // counts; 'a/b/c/d.txt' has four segments and is skipped.
            foreach (BlobInfo b in blobInfoList)
            {
                string[] currentFilePathArray = b.Path.Split('/');

                List<string> filterdcurrentFilePathList = new List<string>();
                foreach (string currentFilterdPath in currentFilePathArray)
                {
                    if (!string.IsNullOrEmpty(currentFilterdPath))
                    {
                        filterdcurrentFilePathList.Add(currentFilterdPath);
                    }
                }


                // 現在のフォルダ直下の場合
                if (filterdInputFilePathList.Count == filterdcurrentFilePathList.Count - 1)
                {
                    fileSize += b.Length;
                }
            }

            return ret;
        }


        /// <summary>
        /// 配下（下の階層も含む）のフォルダの　Byte数取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileSize"></param>
        /// <returns></returns>
        public HTTP_STATUS_CODE GetAllFileSizeInFolder(string filePath, out long fileSize)
        {
            // Sums every blob the prefix listing returned, at any depth; the path is not split
            // into segments here.
            fileSize = 0;

            List<BlobInfo> blobInfoList = null;
            HTTP_STATUS_CODE ret = this.ListBlobs(filePath, out blobInfoList);

            if (ret != HTTP_STATUS_CODE.HTTP_SUCCESS)
            {
                return ret;
            }

            foreach (BlobInfo b in blobInfoList)
            {
                fileSize += b.Length;
            }

            return ret;
        }
        #endregion

        #endregion// Public Method

        #region Private Method
        /// <summary>
        /// ヘッダー署名
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private string SignRequest(HttpWebRequest request)
        {
            // Builds the Shared Key string to sign. It starts with the verb, then one line per
            // standard header in a fixed order, with an empty line for any header that is not set.
            var builder = new StringBuilder();
            builder.Append(request.Method + "\n");

            AppendHeaderValueToSign(builder, request, "Content-Encoding");
            AppendHeaderValueToSign(builder, request, "Content-Language");

            // HttpWebRequest reports -1 when no length was set, as for the GET requests here,
            // which leaves the line empty. The PUT requests set a length, so it is signed.
            if (request.ContentLength > -1)
                builder.Append(request.ContentLength);
            builder.Append("\n");

            AppendHeaderValueToSign(builder, request, "Content-MD5");

            if (!string.IsNullOrEmpty(request.ContentType))
                builder.Append(request.ContentType);
            builder.Append("\n");

            // Date stays empty because requests carry x-ms-date instead, which is signed with the
            // x-ms headers below.
            AppendHeaderValueToSign(builder, request, "Date");
            AppendHeaderValueToSign(builder, request, "If-Modified-Since");
            AppendHeaderValueToSign(builder, request, "If-Match");
            AppendHeaderValueToSign(builder, request, "If-None-Match");
            AppendHeaderValueToSign(builder, request, "If-Unmodified-Since");
            AppendHeaderValueToSign(builder, request, "Range");

            // Every header starting with 'x-ms' is lowercased, sorted and written as name:value on
            // its own line. For a copy this gives x-ms-client-request-id, x-ms-copy-source,
            // x-ms-date and x-ms-version, in that order.
            List<string> msHeaders = new List<string>();
            foreach (string key in request.Headers.Keys)
            {
                if (key.ToLowerInvariant().StartsWith("x-ms", StringComparison.Ordinal))
                    msHeaders.Add(key.ToLowerInvariant());
            }
            msHeaders.Sort();

            foreach (string key in msHeaders)
            {
                builder.Append(key + ":" + request.Headers[key] + "\n");
            }

            // The canonicalized resource is '/', the account name and the escaped URI path as
            // sent, e.g. '/acct/files/docs/a.txt' for container 'files'.
            builder.Append("/" + this.accountName + request.RequestUri.AbsolutePath);

            // Query parameters follow, one line each as lowercased name:value, with names sorted,
            // values decoded, and repeated values sorted and comma-joined. A list request yields
            // comp:list, prefix:..., restype:container and timeout:... in that order.
            if (!string.IsNullOrEmpty(request.RequestUri.Query))
            {
                NameValueCollection canonicalValues = new NameValueCollection();
                NameValueCollection values = HttpUtility.ParseQueryString(request.RequestUri.Query);
                foreach (string queryName in values.Keys)
                {
                    ArrayList sortValue = new ArrayList(values.GetValues(queryName));
                    sortValue.Sort();
                    var valueBuilder = new StringBuilder();
                    foreach (var item in sortValue)
                    {
                        if (valueBuilder.Length > 0) valueBuilder.Append(",");
                        valueBuilder.Append(item.ToString());
                    }

                    // ParseQueryString gives a null key for a parameter without '='. That key is
                    // kept as null rather than lowercased.
                    canonicalValues.Add((queryName == null ? queryName : queryName.ToLowerInvariant()),
                        valueBuilder.ToString());
                }

                ArrayList sortKey = new ArrayList(canonicalValues.AllKeys);
                sortKey.Sort();

                foreach (string queryName in sortKey)
                {
                    StringBuilder queryBuilder = new StringBuilder(string.Empty);
                    queryBuilder.Append(queryName);
                    queryBuilder.Append(":");
                    queryBuilder.Append(canonicalValues[queryName]);
                    // Each parameter line is preceded by a newline, so the string ends without a
                    // trailing one.
                    builder.Append("\n");
                    builder.Append(queryBuilder.ToString());
                }
            }
            // The account key is Base64-decoded before hashing. The caller places the returned
            // signature after 'SharedKey account:'.
            byte[] key2 = Convert.FromBase64String(this.accountKey);
            return CryptHMACSHA256(key2, builder.ToString());
        }

        void AppendHeaderValueToSign(StringBuilder builder, HttpWebRequest request, string headerName)
        {
            // A missing or whitespace-only header writes just '\n'; otherwise the untrimmed value
            // is written with '\n'. Either way each standard header takes exactly one line.
            if ((request.Headers[headerName] ?? "").Trim().Length > 0)
            {
                builder.Append(request.Headers[headerName] + "\n");
                return;
            }
            builder.Append("\n");
        }

        /// <summary>
        /// Base64エンコード
        /// </summary>
        /// <param name="skey"></param>
        /// <param name="stringToSign"></param>
        /// <returns></returns>
        private string CryptHMACSHA256(byte[] skey, string stringToSign)
        {
            // The string to sign is hashed as UTF-8 bytes with an ICVHMACSHA256 keyed by skey. The
            // digest is returned Base64-encoded, and the instance is disposed after each call.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(stringToSign);
            using (var hmacsha256 = new ICVHMACSHA256(skey))
            {
                return Convert.ToBase64String(hmacsha256.ComputeHash(data));
            }
        }

        /// <summary>
        /// httpコードから自サーバの独自コードにコンバート
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private HTTP_STATUS_CODE ConvertRetValueFromHttpStatusCode(HttpStatusCode code)
        {
            // Every 2xx listed here is success. 404, 400, 409, 412 and 500 each keep their own
            // code, and 408 and 504 map to HTTP_TIMEOUT, which keeps the callers' retry loops
            // running. Everything else, listed or not, becomes HTTP_OTHER_ERROR and stops them.
            switch (code)
            {
                #region 正常

                case HttpStatusCode.OK:
                case HttpStatusCode.Created:
                case HttpStatusCode.Accepted:
                case HttpStatusCode.NonAuthoritativeInformation:
                case HttpStatusCode.NoContent:
                case HttpStatusCode.ResetContent:
                case HttpStatusCode.PartialContent:
                    {
                        return HTTP_STATUS_CODE.HTTP_SUCCESS;
                    }
                #endregion


                #region ライセンス期限切れ等
                case HttpStatusCode.NotFound:
                    {
                        return HTTP_STATUS_CODE.HTTP_NOTFOUND;
                    }
                #endregion

                #region ライセンスなし
                case HttpStatusCode.BadRequest:
                    {
                        return HTTP_STATUS_CODE.HTTP_INVALIDREQUEST;
                    }
                #endregion

                #region 競合が発生しました
                case HttpStatusCode.Conflict:
                    {
                        return HTTP_STATUS_CODE.HTTP_CONFLICT;
                    }
                #endregion

                #region コンテナ件数エラー
                case HttpStatusCode.PreconditionFailed:
                    {
                        return HTTP_STATUS_CODE.HTTP_PRECONDITIONFAILED;
                    }
                #endregion

                #region サーバー内部の障害
                case HttpStatusCode.InternalServerError:
                    {
                        return HTTP_STATUS_CODE.HTTP_INTERNALSERVERERROR;
                    }
                #endregion

                #region API、HTTPタイムアウト
                // For example, a 504 from the service arrives as a protocol error and maps here to
                // HTTP_TIMEOUT, so the caller tries again while retries remain.
                case HttpStatusCode.RequestTimeout:
                case HttpStatusCode.GatewayTimeout:
                    {
                        return HTTP_STATUS_CODE.HTTP_TIMEOUT;
                    }
                #endregion

                #region それ以外
                case HttpStatusCode.Continue:
                case HttpStatusCode.SwitchingProtocols:

                case HttpStatusCode.MultipleChoices:
                case HttpStatusCode.Moved:
                case HttpStatusCode.Redirect:
                case HttpStatusCode.SeeOther:
                case HttpStatusCode.NotModified:
                case HttpStatusCode.UseProxy:
                case HttpStatusCode.Unused:
                case HttpStatusCode.TemporaryRedirect:

                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.PaymentRequired:
                case HttpStatusCode.Forbidden:
                case HttpStatusCode.MethodNotAllowed:
                case HttpStatusCode.NotAcceptable:
                case HttpStatusCode.ProxyAuthenticationRequired:
                case HttpStatusCode.Gone:
                case HttpStatusCode.LengthRequired:
                case HttpStatusCode.RequestEntityTooLarge:
                case HttpStatusCode.RequestUriTooLong:
                case HttpStatusCode.UnsupportedMediaType:
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                case HttpStatusCode.ExpectationFailed:

                case HttpStatusCode.NotImplemented:
                case HttpStatusCode.BadGateway:
                case HttpStatusCode.ServiceUnavailable:
                case HttpStatusCode.HttpVersionNotSupported:

                default:
                    {
                        return HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Escapes characters that would otherwise end or alter the blob path in a URL.
        /// </summary>
        private static string EscapeBlobPath(string path)
        {
            // '%' is escaped first so the '%23' made for '#' is not escaped again: 'a#b%c' becomes
            // 'a#b%25c' and then 'a%23b%25c'. Other characters are left to the URI parser.
            return path.Replace("%", "%25").Replace("#", "%23");
        }

        /// <summary>
        /// テンポラリファイルのパスを生成する
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        protected string CreateFilePath(string folder, string filePath)
        {
            // Keeps only the text after the last '/' and prefixes the local time down to a
            // ten-thousandth of a second. 'docs/report.csv' becomes
            // '<folder>\<timestamp>_report.csv'.
            string[] splitFilePath = filePath.Split('/');
            return System.IO.Path.Combine(
                folder,
                DateTime.Now.ToString("yyyyMMddHHmmssffff") + "_" + splitFilePath[splitFilePath.Length - 1]);
        }

        /// <summary>
        /// テンポラリを作成
        /// </summary>
        /// <returns></returns>
        protected string CreateTemporaryFolder()
        {
            // Creates the 'AzureLegacy' subfolder under AzureTempFolder.AzureTempPath when it is
            // missing and returns its path. Any failure, including an unusable base path, returns
            // null instead of throwing.
            try
            {
                // 保存用一時フォルダを指定
                string tempPath = System.IO.Path.Combine(AzureTempFolder.AzureTempPath, "AzureLegacy");
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                return tempPath;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

    }
}
