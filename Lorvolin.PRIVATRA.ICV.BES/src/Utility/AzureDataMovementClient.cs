/*
 * Downloads one blob to a local file with the Data Movement library's TransferManager, overriding
 * the base client's GetBlob. GetBlob first settles and clears the local output path, then builds a
 * block blob reference from the account credentials and baseUrl. It prepares download options and
 * a transfer context with a fresh request id, and blocks until DownloadAsync finishes. When a BES
 * client is given, a monitor receives the CancellationTokenSource whose token the download uses.
 * On any caught failure the partial file is deleted, the error is logged and HTTP_OTHER_ERROR is
 * returned.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Blob;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Utility;
using Microsoft.Azure.Storage.DataMovement;
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Threading;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class AzureDataMovementClient : AzureClientForUSGovCloud
    {
        public AzureDataMovementClient
        (
            string container,
            string accountName,
            string storageAccountKey,
            string baseUrl,
            int writeTimeout,
            int readTimeout,
            int readRetryCount,
            int writeRetryCount,
            AzureHTTPProtocol protocol
        )
            : base
            (
                container,
                accountName,
                storageAccountKey,
                baseUrl,
                writeTimeout,
                readTimeout,
                readRetryCount,
                writeRetryCount,
                protocol
            )
        {
            this.baseUrl = baseUrl;
            // TLSの接続設定
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // 最大同時接続数を設定値にする（規定値2）。
            ServicePointManager.DefaultConnectionLimit = BesUtil.GetConnectionLimit();
        }

        /// <summary>
        ///     ファイルの取得（Subclassing Overloading）
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <param name="outputFilePathByCaller">呼出元が指定するファイルの出力先フルパス（省略不可）</param>
        /// <param name="outputFilePath">ファイルの出力先フルパス</param>
        /// <param name="besClient">BESクライアントオブジェクト</param>
        /// <returns></returns>
        public override HTTP_STATUS_CODE GetBlob(string filePath, string outputFilePathByCaller, out string outputFilePath, IBESClient besClient = null)
        {
            HTTP_STATUS_CODE ret = HTTP_STATUS_CODE.HTTP_SUCCESS;
            // This is assigned first so the out value exists on every path, including the catch
            // blocks that delete the file. The call also deletes any file already at the path, and
            // it runs outside the try, so its exceptions reach the caller.
            outputFilePath = this.GetOutputPath(filePath, outputFilePathByCaller);
            // This is also outside the try. A baseUrl that is not an absolute URI makes new Uri
            // throw here, so the caller gets an exception rather than HTTP_OTHER_ERROR.
            CloudBlob cloudBlob = GetCloudBlob(containerName, filePath);
            DownloadOptions downloadOption = this.GetDownloadOptions();
            SingleTransferContext transferContext = this.GetTransferContext();
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            BESClientMonitor clientMonitor = null;

            try
            {
                Task task = TransferManager.DownloadAsync(cloudBlob, outputFilePath, downloadOption, transferContext, cancellationToken);
                if (besClient != null)
                {
                    clientMonitor = new BESClientMonitor(besClient);
                    clientMonitor.CancelMonitorStart(tokenSource);
                }
                // Wait rethrows a faulted or cancelled transfer wrapped in AggregateException, so
                // the first catch sees most failures. The next two catches cover exceptions raised
                // without that wrapper.
                task.Wait();
            }
            catch (AggregateException ex)
            {
                // Deletes only the partially downloaded file, leaving the rest of its folder intact.
                if (File.Exists(outputFilePath))
                {
                    DirFileUtil.DeleteFile(outputFilePath);
                }
                ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
                // The handler returns true for every inner exception, so all are marked handled
                // and nothing is rethrown. A TransferException is logged with its ErrorCode and
                // message, anything else with its message only.
                ex.Handle((e) =>
                {
                    if (e is TransferException)
                    {
                        TransferException inEx = (TransferException)e;
                        BesOutputLog.OutputHTTPEventLog(BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureException2", inEx.ErrorCode, inEx.Message), false);
                    }
                    else
                    {
                        BesOutputLog.OutputHTTPEventLog(BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureException", e.Message), false);
                    }
                    return true;
                });
            }
            catch (TransferException ex)
            {
                if (File.Exists(outputFilePath))
                {
                    DirFileUtil.DeleteFile(outputFilePath);
                }
                BesOutputLog.OutputHTTPEventLog(BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureException2", ex.ErrorCode, ex.Message), false);
                ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
            }
            catch (Exception ex)
            {
                if (File.Exists(outputFilePath))
                {
                    DirFileUtil.DeleteFile(outputFilePath);
                }
                // Unlike the aggregate path, this logs ToString, so the stack trace is included.
                BesOutputLog.OutputHTTPEventLog(BesOutputLog.StringFormat("<RES>BesExtendServer.HttpServer.AzureException", ex.ToString()), false);
                ret = HTTP_STATUS_CODE.HTTP_OTHER_ERROR;
            }
            finally
            {
                // The monitor is stopped before the token source is disposed, because cancelling a
                // disposed CancellationTokenSource throws ObjectDisposedException.
                if (clientMonitor != null)
                {
                    clientMonitor.CancelMonitorStop();
                }
                if (tokenSource != null)
                {
                    tokenSource.Dispose();
                }
            }
            return ret;
        }

        /// <summary>
        ///     Azure CloudBlob オブジェクトの取得
        /// </summary>
        /// <param name="containerName">コンテナ名</param>
        /// <param name="filePath">ファイルパス</param>
        /// <returns></returns>
        private CloudBlob GetCloudBlob(string containerName, string filePath)
        {
            CloudBlobContainer blobContainer = GetCloudBlobClient().GetContainerReference(containerName);

            // 2018.2.10 ICV-360において、パス中の'\'文字はDownloadAsyncにてエラーになるため、
            //           置換しています。
            string blobName = filePath.Replace("\\", "/");
            // Example: a filePath of data\2\a.bin becomes data/2/a.bin. The reference is always a
            // block blob reference.
            return blobContainer.GetBlockBlobReference(blobName);
        }

        /// <summary>
        ///     Azure CloudBlobClient オブジェクトの作成
        /// </summary>
        /// <returns></returns>
        private CloudBlobClient GetCloudBlobClient()
        {
            // Only the blob endpoint is set, to baseUrl; the queue, table and file endpoints are
            // null, so this account serves blob operations only. A new client is built on every
            // call, using shared-key credentials.
            return new CloudStorageAccount
            (
                new Microsoft.Azure.Storage.Auth.StorageCredentials(accountName, accountKey),
                new Uri(baseUrl),
                (Uri)null,
                (Uri)null,
                (Uri)null
            )
            .CreateCloudBlobClient();
        }

        /// <summary>
        ///     Azure DownloadOptions オブジェクトの作成
        /// </summary>
        /// <returns></returns>
        private DownloadOptions GetDownloadOptions()
        {
            // With this set, a difference between the downloaded bytes and the blob's stored
            // Content-MD5 does not fail the transfer.
            DownloadOptions downloadOptions = new DownloadOptions
            {
                // Azureの取得時の不具合回避となるかは不明
                DisableContentMD5Validation = true
            }; 
            return downloadOptions;
        }

        /// <summary>
        ///     Azure SingleTransferContext オブジェクトの作成
        /// </summary>
        /// <returns></returns>
        private SingleTransferContext GetTransferContext()
        {
            // Each download gets its own client request id: the fixed prefix followed by a new
            // GUID in its 36-character hyphenated form.
            SingleTransferContext transferContext = new SingleTransferContext
            {
                ClientRequestId = AzureStorageConstants.HEADER_REQUEST_ID_KIND + Guid.NewGuid().ToString()
            };

            return transferContext;
        }

        /// <summary>
        ///     取得先のパスを取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="outputFilePathByCaller"></param>
        /// <returns></returns>
        private string GetOutputPath(string filePath, string outputFilePathByCaller)
        {
            string outputPath = null;
            string tmpFolder = CreateTemporaryFolder();
            if (string.IsNullOrEmpty(outputFilePathByCaller))
            {
                outputPath = CreateFilePath(tmpFolder, filePath);
                // Any error while creating the parent directory is swallowed, so a directory that
                // cannot be made shows up later as a failed download.
                try
                {
                    string dirPath = System.IO.Path.GetDirectoryName(outputPath);
                    if (!System.IO.Directory.Exists(dirPath))
                    {
                        System.IO.Directory.CreateDirectory(dirPath);
                    }
                }
                catch { /* no operation */ }
            }
            else
            {
                // A caller path is used as given, and its directory is not created here.
                outputPath = outputFilePathByCaller;
            }
            // This also applies to a caller-supplied path, so an existing file there is removed
            // before the download starts, even if the download then fails.
            if (File.Exists(outputPath))
            {
                DirFileUtil.DeleteFile(outputPath);
            }

            return outputPath;
        }

    }
}
