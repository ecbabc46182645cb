using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    /// <summary>
    /// msi設定　MsiSetting.xml XML情報を取得するクラス
    /// </summary>
    [XmlRoot("MsiSettingXML")] 
    public class MsiSettingXML
    {
        /// <summary>
        ///　MSI　Filenameを指定
        /// </summary>
        [XmlElement("Filename")] 
        public string Filename { set; get; }
        //**********************************
        // For Target
        //**********************************
        /// <summary>
        /// target情報
        /// </summary>
        [XmlElement("target")]
        public string[] targets = new string[0]; 
        //**********************************
        // For Hash
        // APP hash
        //**********************************

        /// <summary>
        /// hash情報
        /// </summary>
        [XmlElement("hash")]
        public MsiSettingXML_Hash[] hash = new MsiSettingXML_Hash[0]; 
    }

    /// <summary>
    ///　hash情報TYPEとVALUE
    /// </summary>
    public class MsiSettingXML_Hash
    {
        /// <summary>
        /// hash情報　属性 TYPE　
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// hash情報　値 VALUE
        /// </summary>
        [XmlText] 
        public string Value { get; set; }
    }

    /// <summary>
    /// msi設定　MsiSetting.xml XMLファイルを読み込むクラス
    /// </summary>
    class ReadFromMsiSettingXML
    {
        /// <summary>
        ///  読み込んでクラスにオブジェクトを渡す
        ///  <param name="XMLFilePath">XMLファイルが配置されたパス</param>
        ///  <returns> Object　XMLファイルの情報を含むオブジェクト</returns>
        /// </summary>
        public static MsiSettingXML ReadXML(string XMLFilePath)
        {

            // The serializer is built for the MsiSettingXML root, so the file's top element must
            // be named MsiSettingXML or Deserialize throws InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(MsiSettingXML));
            // The file is read as UTF-8. A byte order mark at the start is optional, because
            // StreamReader still detects one by default.
            StreamReader sr = new StreamReader(XMLFilePath, new UTF8Encoding(false));

            // Malformed XML, a wrong root element, or a missing or locked file makes this method
            // throw instead of returning null. Each repeated target element becomes one entry of
            // targets, and each hash element becomes one MsiSettingXML_Hash, with its type
            // attribute in Type and its text in Value.
            MsiSettingXML msiSettingXML = (MsiSettingXML)serializer.Deserialize(sr);
            sr.Close();

            // The caller receives the filled object. Filename is null when the Filename element is
            // absent.
            return msiSettingXML;
        }
    }
}
