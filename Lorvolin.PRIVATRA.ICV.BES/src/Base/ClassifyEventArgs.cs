/*
 * Event arguments for classification operations that add nothing to BaseEventArgs except requiring
 * a ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 分類項目イベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class ClassifyEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">分類項目情報判定</param>
        public ClassifyEventArgs(ProcID procID)
        {
            // SetOjbect only stores procID in ProcID, and its constant true result is discarded.
            SetOjbect(procID);
        }
    }
}
