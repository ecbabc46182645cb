/*
 * Event arguments for user operations that add nothing to BaseEventArgs except requiring a ProcID
 * at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ユーザイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class UserEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">ユーザ情報判別</param>
        public UserEventArgs(ProcID procID)
        {
            // SetOjbect only stores procID in ProcID, and its constant true result is discarded.
            SetOjbect(procID);
        }
    }
}
