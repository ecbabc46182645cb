using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.SDK {
    /// <summary>
    /// のっけ先ドライブの選択肢
    /// </summary>
    [System.Serializable]
    [Obfuscation(Exclude = false, Feature = "-rename")]
    public class SelectDriveList {
        /// <summary>
        /// ドライブ名称リスト
        /// </summary>
        public List<string> name;
        /// <summary>
        /// ドライブIDリスト
        /// </summary>
        public List<int> driveID;
        /// <summary>
        /// エラー
        /// </summary>
        public long error;
    }
}
