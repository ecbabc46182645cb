using System.Windows.Forms;
using System.Runtime.Remoting;

using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
    /// <summary>
    /// コンテンツファイル入出力制御
    /// </summary>
    internal interface IContentsFileOperator
    {
        #region 一時フォルダ操作用メソッド

        /// <summary>
        /// AWSパス変換処理
        /// </summary>
        /// <param name="proc">インポート要求元IDプロセスID</param>
        /// <param name="workDir">作業パス</param>
        /// <param name="id">コンテンツ管理ID</param>
        /// <returns>AWSパス</returns>
        string ConvertAWSPath(ProcID proc, string workDir, int id);

        #endregion
    }
}
