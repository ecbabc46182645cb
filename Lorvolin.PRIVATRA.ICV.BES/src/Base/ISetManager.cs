using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// set-managerインタフェース
    /// </summary>
    public interface ISetManager:IDisposable
    {
        #region TCP/IP
        #region プロパティ

        #region public

        /// <summary>
        /// 1対1通信先のIPアドレスまたはホスト名
        /// </summary>
        string OnlyHost { get; set; }

        /// <summary>
        /// 1対1通信先のポート番号
        /// </summary>
        int OnlyPort { get; set; }

        /// <summary>
        /// 1対1通信先のタイムアウト時間(ミリ秒)
        /// </summary>
        int OnlyTimeout { get; set; }

        #endregion

        #endregion
        #endregion
    }
}
