/*
 * Holds read and write timeouts in milliseconds with a retry count for each, and can copy itself.
 */
using System;


namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ファイルアクセス時タイムアウト情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class FileAccessTimeout
    {
        /// <summary>
        /// 読み取り時タイムアウト時間(ms)
        /// </summary>
        public int readtimeout;

        /// <summary>
        /// 読み取り時リトライカウント数
        /// </summary>
        public int readretry;

        /// <summary>
        /// 書き込み時タイムアウト時間(ms)
        /// </summary>
        public int writetimeout;

        /// <summary>
        /// 書き込み時リトライカウント数
        /// </summary>
        public int writeretry;

        /// <summary>
        /// クローン作成処理
        /// </summary>
        /// <returns>ファイルアクセス時タイムアウト情報</returns>
        public FileAccessTimeout Clone()
        {
            // Clone copies all four int fields into a new instance, so changing the copy's
            // timeouts or retry counts leaves this instance unchanged.
            FileAccessTimeout info = new FileAccessTimeout();
            info.readtimeout = this.readtimeout;
            info.readretry = this.readretry;
            info.writetimeout = this.writetimeout;
            info.writeretry = this.writeretry;
            return info;
        }

    }
}
