/*
 * Wraps each leaf value of the settings XML so that a missing element (a null Value) is kept apart
 * from an empty or zero one. DataOperation writes ToText for values that are set and reads element
 * text through FromText. Text is handled with the invariant culture, bools as ON/OFF and enums by
 * member name, and the derived classes fix the type or change how text is read or shown.
 */
using System;
using System.Globalization;

namespace Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary
{
    /// <summary>
    /// 設定値(XMLの要素の文字列)。Valueがnullなら未設定でXMLに出力しない
    /// </summary>
    public abstract class SettingValueBase
    {
        /// <summary>値が設定されているか</summary>
        public abstract bool HasValue { get; }

        /// <summary>XMLの文字列(ON/OFF、数値など)で値を設定する</summary>
        public void SetValue(string text)
        {
            // The result of FromText is dropped, so text that cannot be read leaves the previous
            // Value in place.
            FromText(text);
        }

        /// <summary>XMLの文字列にする</summary>
        internal abstract string ToText();

        /// <summary>XMLの文字列から値を設定する(解釈できなければfalse)</summary>
        internal abstract bool FromText(string text);
    }

    /// <summary>
    /// 型付きの設定値
    /// </summary>
    public class SettingValue<T> : SettingValueBase
    {
        public T Value { get; set; }

        /// <summary>
        /// With a nullable or reference T, null means unset; with a non-nullable T a value is
        /// always set.
        /// </summary>
        public override bool HasValue { get { return Value != null; } }

        /// <summary>値を設定する</summary>
        public void SetValue(T value)
        {
            Value = value;
        }

        internal override string ToText()
        {
            if (Value is bool)
            {
                // A set bool? writes "ON" for true and "OFF" for false.
                return (bool)(object)Value ? "ON" : "OFF";
            }
            // For example, 1024 gives "1024" and an enum gives its member name.
            return Value == null ? null : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        internal override bool FromText(string text)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                // ON and OFF match in any case. Other text for a bool, such as "True", falls
                // through to Convert.ChangeType, which parses True/False, so "true" is read as
                // true and written back as "ON".
                if (type == typeof(bool) && (string.Equals(text, "ON", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "OFF", StringComparison.OrdinalIgnoreCase)))
                {
                    Value = (T)(object)string.Equals(text, "ON", StringComparison.OrdinalIgnoreCase);
                }
                else if (type.IsEnum)
                {
                    // Enum names are matched without case.
                    Value = (T)Enum.Parse(type, text, true);
                }
                else
                {
                    Value = (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                return true;
            }
            catch (Exception)
            {
                // Any conversion error, such as "abc" for an int, returns false before Value is
                // assigned, so the old value remains.
                return false;
            }
        }

        public override string ToString()
        {
            // An unset value shows as an empty string.
            return ToText() ?? string.Empty;
        }
    }

    /// <summary>
    /// 数値の設定値
    /// </summary>
    public class Int32SettingValue : SettingValue<int?>
    {
    }

    /// <summary>
    /// ON/OFFの設定値(XMLでは"ON"/"OFF")
    /// </summary>
    public class BoolSettingValue : SettingValue<bool?>
    {
    }

    /// <summary>
    /// キーで引くON/OFFの設定値の表。XMLにないキーは未設定の値として引け、設定できる
    /// </summary>
    public class SwitchTable : System.Collections.Generic.Dictionary<string, SettingValue<bool?>>
    {
        public new SettingValue<bool?> this[string key]
        {
            // Reading a key that is not present adds an unset entry under that key.
            get { return GetOrAdd(this, key); }
            set { base[key] = value; }
        }

        /// <summary>キーの値(なければ未設定の値を足す)。ActionSetting のキーで引く子要素も同じ</summary>
        internal static SettingValue<bool?> GetOrAdd<TValue>(System.Collections.Generic.IDictionary<string, TValue> items, string key) where TValue : class
        {
            TValue value;
            // A key stored with null is treated like a missing key and gets a new unset value. A
            // stored value of another type is kept, and the method returns null for it.
            if (!items.TryGetValue(key, out value) || value == null)
            {
                items[key] = value = new SettingValue<bool?>() as TValue;
            }
            return value as SettingValue<bool?>;
        }
    }

    /// <summary>
    /// 番号で引く子要素の並び。ない番号はnull
    /// </summary>
    public class SettingList<T> : System.Collections.Generic.List<T> where T : class
    {
        public new T this[int index]
        {
            // A read outside the list gives null instead of throwing; the setter still throws for
            // an index outside the list.
            get { return (0 <= index && index < Count) ? base[index] : null; }
            set { base[index] = value; }
        }
    }

    /// <summary>
    /// 列挙の名前(val_数値)で読まれる数値の設定値。XMLには数値を書き、未設定は0
    /// </summary>
    public class NumberNameSettingValue : Int32SettingValue
    {
        public override string ToString()
        {
            // Value 12 shows as "val_12" and an unset value as "val_0", while DataOperation writes
            // the XML text "12" through ToText.
            return "val_" + (Value ?? 0).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// 文字列の設定値
    /// </summary>
    public class StringSettingValue : SettingValue<string>
    {
        internal override bool FromText(string text)
        {
            // Any text is accepted, the empty string too, so an empty element reads as a set empty
            // string.
            Value = text;
            return true;
        }
    }
}
