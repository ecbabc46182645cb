/*
 * Base of every settings XML class. It holds the children that have no property of their own: a
 * list by position and a dictionary by element name, which DataOperation fills and writes next to
 * the properties.
 */
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary
{
    /// <summary>
    /// VPU設定XMLの要素の基底。番号(setting[i])またはキー(setting["key"])で引く子要素を持てる
    /// </summary>
    public abstract class SettingBase
    {
        private readonly List<object> items = new List<object>();
        private readonly Dictionary<string, object> keyedItems = new Dictionary<string, object>();

        /// <summary>番号で引く子要素(未設定の番号はnull)</summary>
        internal List<object> Items { get { return items; } }

        /// <summary>キーで引く子要素</summary>
        internal Dictionary<string, object> KeyedItems { get { return keyedItems; } }

        protected T GetItem<T>(int index)
        {
            // A negative index, an index past the end or an empty slot gives default(T); an item
            // of another type throws on the cast.
            if (index < 0 || index >= items.Count || items[index] == null) return default(T);
            return (T)items[index];
        }

        protected void SetItem(int index, object value)
        {
            while (items.Count <= index) items.Add(null);
            items[index] = value;
        }

        protected void SetItem(string key, object value)
        {
            keyedItems[key] = value;
        }
    }
}
