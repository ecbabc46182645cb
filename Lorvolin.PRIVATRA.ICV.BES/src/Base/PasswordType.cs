namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// パスワード種別定義
    /// </summary>
    public enum PasswordType
    {
        /// <summary>
        /// SSD暗号化
        /// </summary>
        SSD = 1,
    }
}
