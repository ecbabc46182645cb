/*
 * Event arguments for MP4 history operations that add nothing to BaseEventArgs except requiring a
 * ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// MP4履歴イベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class MP4HistoryEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">MP4履歴情報情報判定</param>
        public MP4HistoryEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, so the result is ignored.
            SetOjbect(procID);
        }
    }
}
