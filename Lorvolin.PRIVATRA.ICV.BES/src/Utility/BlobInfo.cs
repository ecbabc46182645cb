using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Utility
{
    /// <summary>
    /// One blob of an Azure container listing (AzureClient.ListBlobs).
    /// </summary>
    public class BlobInfo
    {
        /// <summary>Full URL of the blob.</summary>
        public string Url { get; set; }
        /// <summary>Last part of the blob name.</summary>
        public string FileName { get; set; }
        /// <summary>Blob name in the container ("folder/file").</summary>
        public string Path { get; set; }
        /// <summary>Content-Length in bytes.</summary>
        public long Length { get; set; }
        public DateTime LastModifiedDate { get; set; }
    }
}
