/*
 * Subclass of AzureClient whose only member is a constructor. It passes the container, account,
 * key, base URL, timeouts, retry counts and protocol unchanged to the base constructor, so all
 * storage behaviour comes from AzureClient.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Blob;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// 動作確認用の一時的なAzeClient
    /// </summary>
    public class AzureClientForEmulator : AzureClient
    {

        public AzureClientForEmulator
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
            // This runs after the base constructor, so the inherited baseUrl ends up holding
            // exactly the argument, whatever the base class stored there.
            this.baseUrl = baseUrl;
        }
        
    }
}
