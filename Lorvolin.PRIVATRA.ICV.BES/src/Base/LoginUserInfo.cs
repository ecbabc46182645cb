namespace Lorvolin.PRIVATRA.ICV.BES.Base {
    /// <summary>
    /// ログインユーザ情報を定義します
    /// </summary>
    internal class LoginUserInfo {

        #region プロパティ
        /// <summary>
        /// ユーザIDを取得・設定します
        /// </summary>
        public static int UserID {
            // Returns 0 until assigned; the value is static, so every caller in the process shares
            // one user ID.
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// システムIDを取得・設定します
        /// </summary>
        public static short SystemID {
            // Returns 1 until assigned; the setter stores any value without checks.
            get { return sysID; }
            set { sysID = value; }
        }
        #endregion

        #region インスタンス
        /// <summary>
        /// Default Constructor
        /// </summary>
        private LoginUserInfo() {
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// システムIDを取得・設定します
        /// </summary>
        protected static short sysID = 1;

        /// <summary>
        /// ユーザIDを取得・設定します
        /// </summary>
        protected static int userID = 0;
        #endregion
    }
}
