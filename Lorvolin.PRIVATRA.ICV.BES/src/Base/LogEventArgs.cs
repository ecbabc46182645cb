/*
 * Event arguments for log operations that add nothing to BaseEventArgs except requiring a ProcID
 * at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ログイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class LogEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">ログ情報判陽</param>
        public LogEventArgs(ProcID procID)
        {
            // SetOjbect only stores procID in ProcID, and its constant true result is discarded.
            SetOjbect(procID);
        }
    }
}
