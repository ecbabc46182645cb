/*
 * Converts between the VPU settings XML and the tree of SettingBase objects by reflection. Writing
 * walks each public read-write property, then the numbered Items and the keyed KeyedItems, and
 * turns leaf values into text; null children and unset values produce no element. Reading takes
 * the class from the root element's name, then matches each child element to the property of the
 * same name, or else to a numbered or keyed child according to the class's indexer. The public
 * entry points catch every exception and return null or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary
{
    /// <summary>
    /// VPU設定XMLと設定クラスの相互変換。
    /// 要素名は、ルートではクラス名から"Setting"を除いた名前(VPUSettingは"VPU")、子ではプロパティ名。
    /// 番号で引く子要素はクラス名から"Setting"を除いた名前で順に並べ、キーで引く子要素はキーを要素名にする。
    /// </summary>
    public static class DataOperation
    {
        /// <summary>
        /// Static, so one value serves every caller in the process.
        /// </summary>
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
        /// 無線LAN設定を暗号化して扱うか。trueの間に読み込んだ(ReadFile/ParseXML)設定は、無線LAN設定の
        /// SSIDと鍵(接続先のSSID/Key、APのSSID/PSK)をVPUの暗号(Blowfish Ver25)で持つ。空の値はそのまま
        /// </summary>
        public static bool WirelessSettingEncryption { get; set; }

        /// <summary>
        /// XML文字列を取得する(失敗時null)
        /// </summary>
        public static string GetXML(SettingBase setting)
        {
            // A null setting gives null, the same as a failed conversion.
            if (setting == null) return null;
            try
            {
                // The root name comes from the class: VPUSetting is written as VPU.
                // DisableFormatting puts the whole document on one line with no indentation.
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
            // When GetXML fails the file is left untouched and false is returned.
            if (xml == null) return false;
            try
            {
                // UTF8Encoding(false) writes no byte order mark; File.WriteAllText replaces any
                // existing file.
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
                // A root element whose name matches no class also gives null, through FromRoot.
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
            // LastIndexOf removes only the last Setting: BodyWornCameraSettingsSettingVer40
            // becomes BodyWornCameraSettingsVer40. With pos > 0 a name that starts with Setting
            // stays as it is, and a nested name such as APConfValue has no Setting and is kept
            // whole.
            int pos = name.LastIndexOf("Setting", StringComparison.Ordinal);
            return pos > 0 ? name.Remove(pos, "Setting".Length) : name;
        }

        private static IEnumerable<PropertyInfo> Members(Type type)
        {
            // Indexers and properties with no setter (ActionSetting.AttributeList, for one) are
            // left out, so they are neither written nor read.
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.CanRead && p.CanWrite);
        }

        private static XElement ToElement(string name, object value)
        {
            XElement element = new XElement(name);
            SettingBase setting = value as SettingBase;
            // A non-setting value becomes a text element: a SettingValueBase through ToText,
            // anything else through Convert.ToString with the invariant culture, so an enum gives
            // its member name and an int its digits.
            if (setting == null)
            {
                element.Value = Text(value);
                return element;
            }
            foreach (PropertyInfo p in Members(value.GetType()))
            {
                object member = p.GetValue(value, null);
                // Enums and ints box to non-null values, so they are written every time their
                // parent is; null children and unset setting values give no element.
                if (!IsSet(member)) continue;
                IDictionary dic = member as IDictionary;
                // A dictionary (a SwitchTable, for example) becomes one element named after the
                // property, with one child per set entry named by its key; the container is
                // written even when it has no entries.
                if (dic != null)
                {
                    XElement child = new XElement(p.Name);
                    foreach (DictionaryEntry entry in dic)
                    {
                        // Keys must be strings, because of the cast, and valid XML names, or
                        // XElement throws and GetXML returns null.
                        if (IsSet(entry.Value)) child.Add(ToElement((string)entry.Key, entry.Value));
                    }
                    element.Add(child);
                    continue;
                }
                IList list = member as IList;
                if (list != null)
                {
                    // List entries are named by their type, so each entry of a
                    // SettingList<BCHSetting> is written as BCH.
                    XElement child = new XElement(p.Name);
                    foreach (object item in list)
                    {
                        if (IsSet(item)) child.Add(ToElement(ElementName(item.GetType()), item));
                    }
                    element.Add(child);
                    continue;
                }
                element.Add(ToElement(p.Name, member));
            }
            // Numbered items follow the properties in index order and carry no index of their own.
            // Null padding slots are skipped, so an item stored at index 3 behind empty slots is
            // read back at index 0.
            foreach (object item in setting.Items)
            {
                if (IsSet(item)) element.Add(ToElement(ElementName(item.GetType()), item));
            }
            foreach (KeyValuePair<string, object> item in setting.KeyedItems)
            {
                // Each keyed child becomes an element named by its key, after the numbered items.
                if (IsSet(item.Value)) element.Add(ToElement(item.Key, item.Value));
            }
            return element;
        }

        /// <summary>出力する値か(nullと未設定の設定値は出力しない)</summary>
        private static bool IsSet(object value)
        {
            SettingValueBase sv = value as SettingValueBase;
            // A null value, or a setting value whose HasValue is false, is not written.
            return value != null && (sv == null || sv.HasValue);
        }

        private static string Text(object value)
        {
            SettingValueBase sv = value as SettingValueBase;
            if (sv != null) return sv.ToText();
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static SettingBase FromRoot(XElement root)
        {
            // The root name must match a class through FindType: VPU maps to VPUSetting, and an
            // unknown name gives null.
            Type type = FindType(root.Name.LocalName);
            if (type == null) return null;
            SettingBase setting = (SettingBase)FromElement(root, type);
            VPUSetting vpu = setting as VPUSetting;
            // Encryption runs once the whole tree is built and only for a VPUSetting root; while
            // the flag is off, the values stay as they are in the XML.
            if (WirelessSettingEncryption && vpu != null)
            {
                EncryptWireless(vpu.WirelessSettings);
            }
            return setting;
        }

        private static void EncryptWireless(WirelessSettingsSetting wireless)
        {
            if (wireless != null)
            {
                // Only the APConfValue items under Station.APConf are encrypted, together with
                // AP.SSID and AP.PSK; a missing Station, APConf or AP is skipped.
                if (wireless.Station != null && wireless.Station.APConf != null)
                {
                    foreach (APConfSetting.APConfValue conf in wireless.Station.APConf.Items.OfType<APConfSetting.APConfValue>())
                    {
                        Encrypt(conf.SSID);
                        Encrypt(conf.Key);
                    }
                }
                if (wireless.AP != null)
                {
                    Encrypt(wireless.AP.SSID);
                    Encrypt(wireless.AP.PSK);
                }
            }
        }

        private static void Encrypt(StringSettingValue value)
        {
            // Null or empty text is kept, so an empty SSID or key stays empty.
            if (!string.IsNullOrEmpty(value.Value))
            {
                value.Value = BlowfishEncryption.EncodeBlowFish(BlowfishEncryption.VPUVER.Ver25, value.Value);
            }
        }

        private static Type FindType(string elementName)
        {
            Assembly assembly = typeof(SettingBase).Assembly;
            string ns = typeof(SettingBase).Namespace;
            // The name plus Setting is tried first, then the Ver40 rewrite: BLEregistrationVer40
            // fails as BLEregistrationVer40Setting and is found as BLEregistrationSettingVer40.
            // The result is null when neither class exists.
            return assembly.GetType(ns + "." + elementName + "Setting") ?? assembly.GetType(ns + "." + elementName.Replace("Ver40", "SettingVer40"));
        }

        private static object FromElement(XElement element, Type type)
        {
            // The false result of FromText is not checked, so text that cannot be read leaves the
            // new value unset.
            if (typeof(SettingValueBase).IsAssignableFrom(type))
            {
                SettingValueBase sv = (SettingValueBase)Activator.CreateInstance(type);
                sv.FromText(element.Value);
                return sv;
            }
            // Enums, ints and strings go through Scalar.
            if (!typeof(SettingBase).IsAssignableFrom(type))
            {
                return Scalar(element.Value, type);
            }
            SettingBase setting = (SettingBase)Activator.CreateInstance(type);
            // Property names are matched exactly and with case.
            Dictionary<string, PropertyInfo> props = Members(type).ToDictionary(p => p.Name);
            // The first public indexer with one parameter decides where unmatched children go: an
            // int parameter sends them to Items, any other type to KeyedItems.
            PropertyInfo indexer = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.GetIndexParameters().Length == 1);
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                PropertyInfo p;
                // A child that matches a property always goes there; when the same name appears
                // twice, the later element replaces the earlier one.
                if (props.TryGetValue(name, out p))
                {
                    p.SetValue(setting, Member(child, p.PropertyType), null);
                }
                else if (indexer != null && indexer.GetIndexParameters()[0].ParameterType == typeof(int))
                {
                    // Nested item classes such as CHValue cannot be found by FindType, so the
                    // indexer's type is used for them.
                    Type itemType = FindType(name) ?? indexer.PropertyType;
                    // Items are appended in document order, so the third unmatched child becomes
                    // Items[2] whatever Id it holds.
                    setting.Items.Add(FromElement(child, itemType));
                }
                else if (indexer != null)
                {
                    // A repeated key keeps the last element. A class with no indexer drops
                    // unmatched children.
                    setting.KeyedItems[name] = Guess(child, indexer.PropertyType);
                }
            }
            return setting;
        }

        private static object Member(XElement element, Type type)
        {
            // Dictionaries are checked first; the value type comes from the IDictionary<,>
            // interface, so SwitchTable entries are read as SettingValue<bool?>.
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary dic = (IDictionary)Activator.CreateInstance(type);
                Type generic = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
                Type valueType = generic != null ? generic.GetGenericArguments()[1] : typeof(object);
                foreach (XElement child in element.Elements()) dic[child.Name.LocalName] = Guess(child, valueType);
                return dic;
            }
            // Constructed generic lists such as SettingList<BCHSetting> count as generic; each
            // child's type comes from its own name and falls back to the list's item type.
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
            // Any declared type other than object decides the type directly.
            if (declared != typeof(object)) return FromElement(element, declared);
            Type type = FindType(element.Name.LocalName);
            if (element.HasElements && type != null) return FromElement(element, type);
            BoolSettingValue b = new BoolSettingValue();
            // Besides ON and OFF, FromText also takes True or False through Convert, so "true"
            // becomes a BoolSettingValue. "42" becomes an Int32SettingValue, and an empty element
            // gives a StringSettingValue holding "".
            if (b.FromText(element.Value)) return b;
            int i;
            if (int.TryParse(element.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new Int32SettingValue { Value = i };
            return new StringSettingValue { Value = element.Value };
        }

        private static object Scalar(string text, Type type)
        {
            // Nullable types are parsed as their underlying type.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                // Enum.Parse ignores case, takes any name that shares a value, and also takes
                // numeric text: both "band_5GHz" and "_5GHz" give 1, and "7" gives 7 even though
                // no member has that value.
                if (t.IsEnum) return Enum.Parse(t, text, true);
                return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // When the text cannot be read, the result is the type's default: 0 for an int,
                // the value 0 for an enum, null for a reference type. For example, "abc" read as
                // an int gives 0.
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
