using ICSharpCode.SharpZipLib.Checksum;

namespace Lorvolin.PRIVATRA.ICV.Utility
{
    /// <summary>
    /// CRC-32 (the zip one, done by SharpZipLib) of the data, as the update files carry it in hex.
    /// </summary>
    public static class CRC32
    {
        public static uint Compute(byte[] data)
        {
            Crc32 crc = new Crc32();
            crc.Update(data);
            return (uint)crc.Value;
        }
    }
}
