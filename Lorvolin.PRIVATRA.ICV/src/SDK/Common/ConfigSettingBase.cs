/*
 * Reads and writes settings in an XML file laid out as
 * configuration/applicationSettings/<section>/setting[@name]/value, whose path derived classes
 * supply by overriding GetConfigFileName. Construction runs SetDefault, then ReadConfig if the
 * file exists or WriteConfig if not, and any exception there is swallowed. Derived
 * ReadConfig/WriteConfig overrides build on the protected helpers: the int and string readers fall
 * back to a default and try to store it when a key is missing, WriteConfig creates the file,
 * section or setting as needed and rethrows failures, and DeleteConfig removes matching settings.
 * Every helper call parses the whole file again.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
namespace Lorvolin.PRIVATRA.ICV.SDK.Common
{
    /// <summary>
    /// 設定ファイルの読み書きを行うベースとなるクラス。
    /// </summary>
    public class ConfigSettingBase
    {
        /// <summary>
        /// テキストファイルがあれば読み、
        /// テキストファイルがなければ書きます
        /// </summary>
        public ConfigSettingBase()
        {
            // These virtual calls run inside the base constructor, so overrides execute before any
            // derived constructor body; derived field initializers have already run, but state
            // assigned in a derived constructor is not yet set.
            try
            {
                // 定義しているデフォルトを読み込む
                this.SetDefault();
                // 読み込み元の変数を設定する
                if (System.IO.File.Exists(this.GetConfigFileName()))
                {
                    this.ReadConfig();
                }
                else
                {
                    this.WriteConfig();
                }
            }
            catch (System.Exception ex)
            {
            }
           

        }     
        /// <summary>
        /// 設定ファイルとして使用するファイルのファイル名を返す。
        /// </summary>
        /// <returns>ファイル名</returns>
        public virtual string GetConfigFileName()
        {
            return string.Empty;
        }
        /// <summary>
        /// このクラスで使用する変数のデフォルトを設定します。
        /// </summary>
        protected virtual void SetDefault()
        {
        }
        /// <summary>
        /// 設定ファイルを読み込み、各プロパティに設定します。
        /// </summary>
        /// <example>
        /// 変数numberの値をConfigSettingBaseのSettingセクションの"Number"から読み込む。
        /// <code>
        /// this.number = this.ReadConfig("Setting", "Number", 0);
        /// </code>
        /// </example>
        public virtual void ReadConfig()
        {
        }
        /// <summary>
        /// 設定ファイルを更新します。
        /// </summary>
        /// <example>
        /// 変数"textSetting"の値をConfigSettingBaseのSettingセクションの"TextSetting"で更新する。
        /// <code>
        /// this.WriteConfig("Setting", "TextSetting", this.textSetting);
        /// </code>
        /// </example>
        public virtual void WriteConfig()
        {
        }
        /// <summary>
        /// 設定ファイルを読み込み整数値を返す。※セクションが必須
        /// </summary>
        /// <param name="sectionName">セクション名</param>
        /// <param name="settingName">設定名</param>
        /// <param name="defaultval">設定値が存在しない、数字に変換できない文字列であったときに代入する数字</param>
        /// <returns>int型の数字</returns>
        protected int ReadConfig(string sectionName, string settingName, int defaultval)
        {
            int readval = 0;
            string readstr = string.Empty;
            // A key that is present but not an integer yields defaultval and is left as it is in
            // the file, e.g. "12a" returns defaultval while "42" returns 42; only a failed lookup
            // (missing file, section or key) triggers the write-back below.
            if (this.ReadConfig(sectionName, settingName, out readstr))
            {
                readval = int.TryParse(readstr, out readval) ? readval : defaultval;
            }
            else
            {
                readval = defaultval;
                // Write-back failures are ignored so a read always returns a value; WriteConfig
                // rethrows its exceptions and this catch absorbs them.
                try
                {
                    this.WriteConfig(sectionName, settingName, defaultval.ToString());
                }
                catch (System.Exception)
                {
                }
            }
            return readval;
        }
        /// <summary>
        /// 設定ファイルを読み込み文字列を返す。※セクションが必須
        /// </summary>
        /// <param name="sectionName">セクション名</param>
        /// <param name="settingName">設定名</param>
        /// <param name="defaultval">設定値が存在しない場合に代入する文字列</param>
        /// <returns>文字列</returns>
        protected string ReadConfig(string sectionName, string settingName, string defaultval)
        {
            string readval = string.Empty;
            // Unlike the int overload, any text that is found is returned as is, including an
            // empty one.
            if (!this.ReadConfig(sectionName, settingName, out readval))
            {
                readval = defaultval;
                try
                {
                    this.WriteConfig(sectionName, settingName, defaultval);
                }
                catch (System.Exception)
                {
                }
            }
            return readval;
        }
        /// <summary>
        /// セクションおよびキー情報から、設定テキストファイルを読み込み、
        /// その内容を格納する
        /// </summary>
        /// <param name="section">検索対象のセクション</param>
        /// <param name="key">キー</param>
        /// <param name="text">検索結果テキストを格納する変数</param>
        /// <returns>検索の成否</returns>
        private bool ReadConfig(string section, string key, out string text)
        {
            // text stays empty whenever the method returns false.
            text = string.Empty;

            try
            {
                XmlDocument xmlDc = new XmlDocument();

                // The file is loaded afresh on each lookup, so a read sees the current file
                // contents but costs a full parse.
                xmlDc.Load(this.GetConfigFileName());

                // A missing configuration, applicationSettings or section element makes the
                // indexer yield null and the loop throw; the catch below turns that, a missing
                // file, or a child without a name attribute into false.
                foreach (XmlNode setting in xmlDc["configuration"]["applicationSettings"][section].ChildNodes)
                {
                    if (setting.Attributes.GetNamedItem("name").Value == key)
                    {
                        // InnerText of the setting element is the concatenated text of its
                        // descendants, which for nodes built by createSettingNode is the value
                        // child's text.
                        text = setting.InnerText;
                        return true;
                    }
                }

            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// セクションおよびキー情報から、設定テキストファイルを更新する。
        /// </summary>
        /// <param name="section">更新対象のセクション</param>
        /// <param name="key">キー名</param>
        /// <param name="value">更新内容</param>
        protected void WriteConfig(string section, string key, string value)
        {
            //XML文書をロード
            XmlDocument xd = new XmlDocument();
            string configPath = this.GetConfigFileName();
            try
            {
                // CreateConfigBase writes an empty configuration/applicationSettings skeleton so
                // the section lookup below finds its parent elements.
                if (!File.Exists(configPath))
                {
                    //置いていなかったら作る
                    CreateConfigBase();
                }

                

                //ロード前にファイルの属性を保存する
                FileAttributes fa = System.IO.File.GetAttributes(configPath);

                //属性を変更する
                File.SetAttributes(configPath, FileAttributes.Normal);

                
                // 読み込む
                xd.Load(configPath);

                

                //sectionを検索。ついでに存在確認も兼ねてる
                XmlNode xSection = xd["configuration"]["applicationSettings"][section];
                //keyを検索。
                XmlNode setNode = null;
                // createSectionNode returns the applicationSettings element rather than the new
                // section, so the namespace handed on is that parent's; the section indexer
                // afterwards finds the newly appended section by name.
                if (xSection == null)//存在してなかったら
                {
                    //生成したdocとsection(セクション名)を渡します
                    XmlElement Setting = (XmlElement)this.createSectionNode(xd, section, "");
                    //生成したdoc、key、value、名前空間を渡します
                    XmlNode setting = this.createSettingNode(xd, key, value, Setting.NamespaceURI);
                    //設定データを追加する
                    xd["configuration"]["applicationSettings"][section].AppendChild(setting);
                }
                else
                {
                    //キーが存在していたら値を書き換える
                    if (!ConfigSettingBase.changeSettingValue(xSection.ChildNodes, key, value, out setNode))
                    {
                        // Reached when no matching setting had a value child to update: a
                        // name-matched node without one (setNode) is replaced by a complete new
                        // setting, otherwise the new setting is just appended.
                        XmlNode setting = this.createSettingNode(xd, key, value, xSection.NamespaceURI);
                        if (setNode != null)
                        {
                            xSection.RemoveChild(setNode);
                        }
                        xSection.AppendChild(setting);
                    }
                }
                xd.Save(configPath);


                // Attributes were set to Normal before loading and are restored after saving, so a
                // read-only or hidden file can be rewritten and keeps its original flags.
                File.SetAttributes(configPath, fa);

            }
            catch (System.Exception)
            {
                // Errors go to the caller; the ReadConfig overloads catch them during their
                // write-back.
                throw;
            }
        }

        /// <summary>
        /// Removes the settings whose name attribute equals key from the section and saves, setting
        /// and restoring file attributes the same way WriteConfig does; a missing file, section or
        /// name attribute raises an exception that is swallowed here.
        /// </summary>
        protected void DeleteConfig(string section, string key)
        {
            //XML文書をロード
            XmlDocument xd = new XmlDocument();
            string configPath = this.GetConfigFileName();
            try
            {
                //ロード前にファイルの属性を保存する
                FileAttributes fa = System.IO.File.GetAttributes(configPath);

                //属性を変更する
                File.SetAttributes(configPath, FileAttributes.Normal);

                xd.Load(configPath);

                //sectionを検索。ついでに存在確認も兼ねてる
                XmlNode xSection = xd["configuration"]["applicationSettings"][section];
                //keyを検索。

                foreach (XmlNode setting in xSection.ChildNodes)
                {

                    if (setting.Attributes.GetNamedItem("name").Value == key)
                    {
                        xSection.RemoveChild(setting);

                    }
                }

                xd.Save(configPath);

                File.SetAttributes(configPath, fa);

            }
            catch (System.Exception ex)
            {
               
            }
        }
        /// <summary>
        /// 新規作成
        /// </summary>
        private void CreateConfigBase()
        {
            // Writes an XML declaration with UTF-8 encoding plus an empty
            // configuration/applicationSettings pair to the configured path; WriteConfig calls it
            // only after finding that the file does not exist.
            string path = this.GetConfigFileName();
            XmlDocument XmlDoc = new XmlDocument();
            XmlDeclaration xmlDeclaration = XmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement conffiguration = XmlDoc.CreateElement("configuration");
            XmlDoc.AppendChild(xmlDeclaration);
            XmlDoc.AppendChild(conffiguration);
            XmlElement nsection = XmlDoc.CreateElement("applicationSettings");
            conffiguration.AppendChild(nsection);
            XmlDoc.Save(path);
        }
        /// <summary>
        /// セクションノードを作る
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <param name="section">追加したいセクション名</param>
        /// <returns>～/applicationSettingsのSectionNode</returns>
        private XmlNode createSectionNode(XmlDocument doc, string section, string namespaceUri)
        {
            // The new section element gets the given namespace (WriteConfig passes an empty one)
            // and is appended under applicationSettings, and that parent element is what gets
            // returned.
            XmlElement element = doc["configuration"]["applicationSettings"];
            XmlNode node = doc.CreateNode(XmlNodeType.Element, section, namespaceUri);
            element.AppendChild(node);
            return element;
        }
        /// <summary>
        /// セクション以下の設定ノードを作る
        /// </summary>
        /// <param name="doc">XmlDocument</param>
        /// <param name="key">追加したい項目名</param>
        /// <param name="value">項目の値</param>
        /// <returns>～/applicationSettings/settingsのsettingNode</returns>
        private XmlNode createSettingNode(XmlDocument doc, string key, string value, string namespaceUri)
        {
            // Builds a setting element with name=key and serializeAs="String" holding one value
            // child with the text, all in namespaceUri so the new nodes share the section's
            // namespace.
            string serializeAs = "String";
            XmlNode setNode = doc.CreateNode(XmlNodeType.Element, "setting", namespaceUri);
            //セットノート属性を作る
            XmlAttribute setAttr = doc.CreateAttribute("name");
            setAttr.Value = key;//setAttr変数に、keyを渡す
            setNode.Attributes.Append(setAttr);//渡したものをsetNodeに追加する
            setAttr = doc.CreateAttribute("serializeAs");
            setAttr.Value = serializeAs;
            setNode.Attributes.Append(setAttr);
            //Valueの段を作る
            XmlNode valueNode = doc.CreateNode(XmlNodeType.Element, "value", namespaceUri);
            valueNode.InnerText = value;
            setNode.AppendChild(valueNode);
            return setNode;
        }
        /// <summary>
        /// 値を変更する
        /// </summary>
        private static bool changeSettingValue(XmlNodeList list, string key, string value, out XmlNode settingNode)
        {
            // 変更したかどうか
            bool chaged = false;
            // Every node whose name matches and has a value child gets the new text, so duplicate
            // keys are all updated and true is returned; settingNode keeps the last name-matched
            // node lacking a value child seen before any update, and stays null otherwise. A child
            // without a name attribute throws, and WriteConfig passes that on.
            settingNode = null;
            foreach (XmlNode node in list)
            {
                if (node.Attributes.GetNamedItem("name").Value == key)
                {
                    foreach (XmlNode setting in node.ChildNodes)
                    {
                        if (setting.Name == "value")
                        {
                            setting.InnerText = value;
                            // 名前が一致していて、値も書き換えられているので変更したことにする
                            chaged = true;
                            break;
                        }
                    }
                    // 名前もあってる物もあれば値が書き換えられてないことがあるので、
                    // 名前があってるケース全体を記録する
                    if (!chaged)
                    {
                        settingNode = node;
                    }
                }
            }
            return chaged;
        }
    }
}
