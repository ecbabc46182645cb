using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;

namespace Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary
{
    /// <summary>
    /// VPU設定XMLと設定クラスの相互変換。
    /// 要素名は、ルートではクラス名から"Setting"を除いた名前(VPUSettingは"VPU")、子ではプロパティ名。
    /// 番号で引く子要素はクラス名から"Setting"を除いた名前で順に並べ、キーで引く子要素はキーを要素名にする。
    /// </summary>
    public static class DataOperation
    {
        private static int cmpV30Control;

        /// <summary>
        /// 変換対象のVPUのバージョン(VpuVer30_Detailの値。100以上はVPU4.0以降)を設定する
        /// </summary>
        public static void CmpV30Control(int version)
        {
            cmpV30Control = version;
        }

        /// <summary>
        /// 変換対象のVPUのバージョン(CmpV30Control(int)で設定した値)
        /// </summary>
        public static int CmpV30Control()
        {
            return cmpV30Control;
        }

        /// <summary>
        /// 無線LAN設定のXMLを暗号化して扱うか
        /// </summary>
        public static bool WirelessSettingEncryption { get; set; }

        /// <summary>
        /// XML文字列を取得する(失敗時null)
        /// </summary>
        public static string GetXML(SettingBase setting)
        {
            if (setting == null) return null;
            try
            {
                return ToElement(ElementName(setting.GetType()), setting).ToString(SaveOptions.DisableFormatting);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// XMLファイルを出力する
        /// </summary>
        public static bool WriteFile(string filePath, SettingBase setting)
        {
            string xml = GetXML(setting);
            if (xml == null) return false;
            try
            {
                File.WriteAllText(filePath, xml, new UTF8Encoding(false));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// XMLファイルを読み込む(失敗時null)
        /// </summary>
        public static SettingBase ReadFile(string filePath)
        {
            try
            {
                return FromRoot(XDocument.Load(filePath).Root);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// XML文字列を解析する(失敗時null)
        /// </summary>
        public static SettingBase ParseXML(string xml)
        {
            try
            {
                return FromRoot(XDocument.Parse(xml).Root);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string ElementName(Type type)
        {
            string name = type.Name;
            int pos = name.LastIndexOf("Setting", StringComparison.Ordinal);
            return pos > 0 ? name.Remove(pos, "Setting".Length) : name;
        }

        private static IEnumerable<PropertyInfo> Members(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.CanRead && p.CanWrite);
        }

        private static XElement ToElement(string name, object value)
        {
            XElement element = new XElement(name);
            SettingBase setting = value as SettingBase;
            if (setting == null)
            {
                element.Value = Text(value);
                return element;
            }
            foreach (PropertyInfo p in Members(value.GetType()))
            {
                object member = p.GetValue(value, null);
                if (member == null) continue;
                SettingValueBase sv = member as SettingValueBase;
                if (sv != null && !sv.HasValue) continue;
                IDictionary dic = member as IDictionary;
                if (dic != null)
                {
                    XElement child = new XElement(p.Name);
                    foreach (DictionaryEntry entry in dic)
                    {
                        if (entry.Value != null) child.Add(ToElement((string)entry.Key, entry.Value));
                    }
                    element.Add(child);
                    continue;
                }
                IList list = member as IList;
                if (list != null)
                {
                    XElement child = new XElement(p.Name);
                    foreach (object item in list)
                    {
                        if (item != null) child.Add(ToElement(ElementName(item.GetType()), item));
                    }
                    element.Add(child);
                    continue;
                }
                element.Add(ToElement(p.Name, member));
            }
            foreach (object item in setting.Items)
            {
                if (item != null) element.Add(ToElement(ElementName(item.GetType()), item));
            }
            foreach (KeyValuePair<string, object> item in setting.KeyedItems)
            {
                if (item.Value != null) element.Add(ToElement(item.Key, item.Value));
            }
            return element;
        }

        private static string Text(object value)
        {
            SettingValueBase sv = value as SettingValueBase;
            if (sv != null) return sv.ToText();
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static SettingBase FromRoot(XElement root)
        {
            Type type = FindType(root.Name.LocalName);
            if (type == null) return null;
            return (SettingBase)FromElement(root, type);
        }

        private static Type FindType(string elementName)
        {
            Assembly assembly = typeof(SettingBase).Assembly;
            string ns = typeof(SettingBase).Namespace;
            return assembly.GetType(ns + "." + elementName + "Setting") ?? assembly.GetType(ns + "." + elementName.Replace("Ver40", "SettingVer40"));
        }

        private static object FromElement(XElement element, Type type)
        {
            if (typeof(SettingValueBase).IsAssignableFrom(type))
            {
                SettingValueBase sv = (SettingValueBase)Activator.CreateInstance(type);
                sv.FromText(element.Value);
                return sv;
            }
            if (!typeof(SettingBase).IsAssignableFrom(type))
            {
                return Scalar(element.Value, type);
            }
            SettingBase setting = (SettingBase)Activator.CreateInstance(type);
            Dictionary<string, PropertyInfo> props = Members(type).ToDictionary(p => p.Name);
            PropertyInfo indexer = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.GetIndexParameters().Length == 1);
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                PropertyInfo p;
                if (props.TryGetValue(name, out p))
                {
                    p.SetValue(setting, Member(child, p.PropertyType), null);
                }
                else if (indexer != null && indexer.GetIndexParameters()[0].ParameterType == typeof(int))
                {
                    Type itemType = FindType(name) ?? indexer.PropertyType;
                    setting.Items.Add(FromElement(child, itemType));
                }
                else if (indexer != null)
                {
                    setting.KeyedItems[name] = Guess(child, indexer.PropertyType);
                }
            }
            return setting;
        }

        private static object Member(XElement element, Type type)
        {
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary dic = (IDictionary)Activator.CreateInstance(type);
                Type valueType = type.IsGenericType ? type.GetGenericArguments()[1] : typeof(object);
                foreach (XElement child in element.Elements()) dic[child.Name.LocalName] = Guess(child, valueType);
                return dic;
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type itemType = type.GetGenericArguments()[0];
                foreach (XElement child in element.Elements()) list.Add(FromElement(child, FindType(child.Name.LocalName) ?? itemType));
                return list;
            }
            return FromElement(element, type);
        }

        /// <summary>
        /// 型の決まっていない値: 子要素があれば設定クラス、ON/OFFならBoolSettingValue、数値ならInt32SettingValue、他はStringSettingValue
        /// </summary>
        private static object Guess(XElement element, Type declared)
        {
            if (declared != typeof(object)) return FromElement(element, declared);
            Type type = FindType(element.Name.LocalName);
            if (element.HasElements && type != null) return FromElement(element, type);
            BoolSettingValue b = new BoolSettingValue();
            if (b.FromText(element.Value)) return b;
            int i;
            if (int.TryParse(element.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new Int32SettingValue { Value = i };
            return new StringSettingValue { Value = element.Value };
        }

        private static object Scalar(string text, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (t.IsEnum) return Enum.Parse(t, text, true);
                return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
