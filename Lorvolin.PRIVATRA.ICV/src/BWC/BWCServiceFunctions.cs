using SC = System.Collections;
using System.Windows.Forms;

namespace Lorvolin.PRIVATRA.ICV.BWC
{
    /// <summary>
    /// Manage execution of service function.
    /// </summary>
    public interface IBWCServiceFunction
    {
        /// <summary>
        /// サービス関係ログインログアウト状態管理フラグ
        /// </summary>
        BWC_LoginLogoutStatus BWCLoginLogoutStatus { get; set; }
    }
    /// <summary>
    /// サービス関係ログインログアウト状態管理enum
    /// </summary>
    public enum BWC_LoginLogoutStatus
    {
        /// <summary>
        /// First member and so the default value, separate from both LOGIN and LOGOUT.
        /// </summary>
        NONE,
        LOGIN,
        LOGOUT
    }

}
