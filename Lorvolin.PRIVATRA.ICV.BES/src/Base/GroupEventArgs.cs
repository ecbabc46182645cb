/*
 * Event arguments for group operations that add nothing to BaseEventArgs except requiring a ProcID
 * at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// グループイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class GroupEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">グループ情報判别</param>
        public GroupEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, so the result is ignored.
            SetOjbect(procID);
        }
    }
}
