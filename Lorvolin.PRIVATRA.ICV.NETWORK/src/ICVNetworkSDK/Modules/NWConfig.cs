/*
 * NWConfig reads two settings from the application's appSettings once, in its static constructor:
 * an integer number of seconds and a boolean. A missing, empty or unparsable entry keeps the
 * built-in default. Afterwards the internal getters return the cached values, so changes to the
 * configuration file are not seen while the process runs.
 */
using System.Configuration;

using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.NETWORK.LOG;

namespace ICVNetworkSDK.Modules
{
    public class NWConfig
    {

        /// <summary>
        /// Key names looked up in appSettings.
        /// </summary>
        private static string KEY_CRYPT_RECEIVE_ALLOW_TIME = "NWCryptReceiveAllowSeconds";
        private static string KEY_CRYPT_STATIC = "NWCryptStatic";

        /// <summary>
        /// 受信許可時間（秒）
        /// </summary>
        private static int cryptReceiveAllowTime = 3600;

        /// <summary>
        /// 固定キーの使用
        /// </summary>
        private static bool cryptStatic = true;

        /// <summary>
        /// 構成設定動的情報を取得する
        /// </summary>
        static NWConfig()
        {
            //構成設定からコンフィグ情報を取得

            //受信許可時間（秒）
            cryptReceiveAllowTime = GetConfigData(KEY_CRYPT_RECEIVE_ALLOW_TIME, cryptReceiveAllowTime);

            //固定キーの使用
            cryptStatic = GetConfigData(KEY_CRYPT_STATIC, cryptStatic);
        }

        /// <summary>
        /// 構成設定から整数値を取得する
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="init">初期値</param>
        /// <returns>データ</returns>
        private static int GetConfigData(string name, int init)
        {
            // Any exception while reading or parsing falls through to the catch and returns the
            // default.
            try
            {
                string v = ConfigurationManager.AppSettings[name];
                if (string.IsNullOrEmpty(v))
                {
                    // A key that is missing (null) or empty keeps the default, e.g. 3600 seconds.
                    return init;
                }
                else
                {
                    // int.Parse throws on text such as "abc" or on a value beyond the int range,
                    // and the default is used.
                    return int.Parse(v);
                }
            }
            catch
            {
                // Covers both configuration-read and parse failures.
                return init;
            }
        }

        /// <summary>
        /// 構成設定からブール値を取得する
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="init">初期値</param>
        /// <returns>データ</returns>
        private static bool GetConfigData(string name, bool init)
        {
            try
            {
                string v = ConfigurationManager.AppSettings[name];
                if (string.IsNullOrEmpty(v))
                {
                    return init;
                }
                else
                {
                    // bool.Parse accepts "True" or "false" in any letter case; "1" or "yes" throws
                    // and falls back to the default.
                    return bool.Parse(v);
                }
            }
            catch
            {
                return init;
            }
        }

        /// <summary>
        /// 受信許可時間（秒）を取得する
        /// </summary>
        /// <returns>受信許可時間（秒）</returns>
        internal static int GetCryptReceiveAllowTime()
        {
            // Value fixed by the static constructor on first use of the class.
            return cryptReceiveAllowTime;
        }

        /// <summary>
        /// 固定キーを使用している場合はtrueを返す
        /// </summary>
        /// <returns>固定キーを使用を使用しているかどうか</returns>
        internal static bool IsCryptStatic()
        {
            // Value fixed by the static constructor on first use of the class.
            return cryptStatic;
        }
    }
}
