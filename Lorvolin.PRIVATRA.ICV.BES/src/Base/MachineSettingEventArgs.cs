/*
 * Event arguments for unattended-server settings that add nothing to BaseEventArgs except
 * requiring a ProcID at construction.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// 無人サーバ設定イベント情報
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [Serializable]
    public class MachineSettingEventArgs : BaseEventArgs
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="procID">無人サーバ設定情報判定</param>
        public MachineSettingEventArgs(ProcID procID)
        {
            // SetOjbect only stores procID in ProcID, and its constant true result is discarded.
            SetOjbect(procID);
        }
    }
}
