namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    using System;
    using System.Reflection;

    /// <summary>
    /// コンテンツ移動許可チェック要求データの定義です。
    /// </summary>
    [Serializable, Obfuscation(Feature="-rename", Exclude=false)]
    public class ContentsCanMoveCheck
    {
        /// <summary>
        /// システムID。
        /// </summary>
        public short sysID;
        /// <summary>
        /// コンテンツID。
        /// </summary>
        public int entityID;
    }
}
