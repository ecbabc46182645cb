/*
 * Stores up to ten event type names in a fixed array, reachable either one entry at a time by
 * index or as the whole array.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// イベント種別テーブルクラス
    /// 登録できる最大数は 10 です。
    /// </summary>
    [Serializable()]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]
    public class EventTypeTable
    {
        #region Variables

        /// <summary>
        /// 最大登録数
        /// </summary>
        public const int EVENT_MAX = 10;

        /// <summary>
        /// 登録リスト
        /// </summary>
        private string[] events = new string[EVENT_MAX];

        #endregion
       
        #region Constructors
        public EventTypeTable()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// 配列インデックスでアクセスされたときに呼び出されます。
        /// </summary>
        public string this[int i]
        {
            // There is no range check here, so an index outside 0 to 9 throws
            // IndexOutOfRangeException from the array.
            get { return events[i]; }
            set { events[i] = value; }
        }

        
        public string[] Events
        {
            get { return events; }
            // Replaces the whole array with the caller's array, which may have a different length
            // or be null; the indexer then works on that array.
            set { events = value; }
        }
        #endregion
    }
}
