/*
 * Event arguments for shared server settings that add nothing to BaseEventArgs except requiring a
 * ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// サーバ共通設定イベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class SrvSettingEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">サーバ共通設定情報判定</param>
        public SrvSettingEventArgs(ProcID procID)
        {
            // SetOjbect stores procID in ProcID and always returns true, so the result is ignored.
            SetOjbect(procID);
        }
    }
}
