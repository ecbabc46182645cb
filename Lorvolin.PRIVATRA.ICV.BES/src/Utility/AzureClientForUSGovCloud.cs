/*
 * Subclass of AzureClient that adds only a constructor. Every setting goes unchanged to the base
 * class, and AzureDataMovementClient derives from this class to reuse that setup.
 */
using Microsoft.Azure.Storage;
using Microsoft.Azure.Storage.Blob;
using Lorvolin.PRIVATRA.ICV.BES.Local;
using Lorvolin.PRIVATRA.ICV.Encryptions;
using Lorvolin.PRIVATRA.ICV.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    public class AzureClientForUSGovCloud : AzureClient
    {

        public AzureClientForUSGovCloud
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
            // This executes after the base constructor, so the inherited baseUrl equals the
            // argument regardless of what the base stored.
            this.baseUrl = baseUrl;
        }
        
    }
}
