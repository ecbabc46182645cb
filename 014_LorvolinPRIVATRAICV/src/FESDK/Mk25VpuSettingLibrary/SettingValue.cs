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

        public override bool HasValue { get { return Value != null; } }

        /// <summary>値を設定する</summary>
        public void SetValue(T value)
        {
            Value = value;
        }

        internal override string ToText()
        {
            return Value == null ? null : Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        internal override bool FromText(string text)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type.IsEnum)
                {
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
                return false;
            }
        }

        public override string ToString()
        {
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
        internal override string ToText()
        {
            return Value == null ? null : (Value.Value ? "ON" : "OFF");
        }

        internal override bool FromText(string text)
        {
            if (string.Equals(text, "ON", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
            {
                Value = true;
                return true;
            }
            if (string.Equals(text, "OFF", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
            {
                Value = false;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 文字列の設定値
    /// </summary>
    public class StringSettingValue : SettingValue<string>
    {
        internal override bool FromText(string text)
        {
            Value = text;
            return true;
        }
    }
}
