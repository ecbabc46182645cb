/*
 * Event arguments for case-file operations that add nothing to BaseEventArgs except requiring a
 * ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// ケースファイルイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class CaseFileEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">ケースファイル情報判定</param>
        public CaseFileEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, so the result is ignored.
            SetOjbect(procID);
        }
    }
}
