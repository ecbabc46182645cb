/*
 * Declares the encryption library's return codes, with Success as zero.
 */
namespace Lorvolin.PRIVATRA.ICV.Encryptions
{
    /// <summary>暗号化ライブラリの戻り値</summary>
    public enum EnumCodes
    {
        Success = 0,
    }
}
