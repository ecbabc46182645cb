/*
 * Event arguments for contents operations that add nothing to BaseEventArgs except requiring a
 * ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// コンテンツイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class ContentsEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">コンテンツ情報判別</param>
        public ContentsEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, which is ignored.
            SetOjbect(procID);
        }
    }
}
