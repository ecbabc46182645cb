/*
 * Event arguments for free-field operations that add nothing to BaseEventArgs except requiring a
 * ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// フリーフィールドイベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class FreeFieldEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">フリーフィールド情報判定</param>
        public FreeFieldEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, so the result is ignored.
            SetOjbect(procID);
        }
    }
}
