namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// Connection protocol of a storage drive (DB column Protocol). FileAccess, AzureBlob and AmazonS3 are the
    /// names ProtocolExtension uses for File, MicrosoftAzureHttps and AmazonS3Https; NFS is the name the file
    /// operations (BesUtil MSAz_*) give the file drives.
    /// </summary>
    public enum Protocol
    {
        File = 0,
        DataArchiver = 1,
        MicrosoftAzureHttps = 2,
        AmazonS3Https = 3,
        AmazonS3Http = 4,
        JDDS = 6,
        FTP = 7,
        FileAccess = File,
        NFS = File,
        AzureBlob = MicrosoftAzureHttps,
        AmazonS3 = AmazonS3Https
    }
}
