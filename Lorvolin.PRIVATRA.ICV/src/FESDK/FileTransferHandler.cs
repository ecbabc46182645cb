/*
 * Callback for upload updates. Its FileUploadUpdateArgs is passed by ref, so changes a handler
 * makes are seen by the caller that raised it.
 */
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

    public delegate void FileTransferHandler(object sender, ref FileUploadUpdateArgs e);
}
