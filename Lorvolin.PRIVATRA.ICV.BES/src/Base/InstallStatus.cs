using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    #region 列挙型

    /// <summary>
    /// インストール状態を表す列挙型
    /// </summary>
    public enum InstallStatus
    {
        /// <summary>
        /// 未定義
        /// </summary>
        Nothing = 0x0,

        /// <summary>
        /// 待機中
        /// </summary>
        Standby = 0x1,

        /// <summary>
        /// アップデート失敗
        /// </summary>
        UpdateError = 0x2,

        /// <summary>
        /// アップデート中
        /// </summary>
        Updating = 0x3,

        /// <summary>
        /// アップデート完了
        /// </summary>
        Complete = 0x4,
        Failed = UpdateError
    }

    #endregion

}
