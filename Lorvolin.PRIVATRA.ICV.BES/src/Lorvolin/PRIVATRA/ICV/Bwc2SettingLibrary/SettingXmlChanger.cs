/*
 * Rewrites chosen values in a decrypted settings XML file in place. Each public method gives an
 * XPath under the WCAM root and a rule for the new text of each matched node. All of them go
 * through change, which loads, edits and saves the file and turns any failure into InvalidFile.
 */
using System;
using System.Xml;

using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.Bwc2SettingLibrary
{
    /// <summary>
    /// 復号済みのBWC設定ファイル(WCAM)の項目を書き換える
    /// </summary>
    public class SettingXmlChanger
    {
        /// <summary>
        /// 5項目の項目名 (SystemSettings/FieldDefinition/FieldName、定義順に fieldNames の値)
        /// </summary>
        public ResultCode ChangeFieldName(string targetFile, string[] fieldNames)
        {
            // Node i gets fieldNames[i], and nodes past the end of the array get null and keep
            // their text: with three names and five FieldName nodes, nodes 0 to 2 change and 3 and
            // 4 stay.
            return change(targetFile, "/WCAM/SystemSettings/FieldDefinition/FieldName", i => (i < fieldNames.Length) ? fieldNames[i] : null);
        }

        /// <summary>
        /// カメラID (SystemSettings/CameraID)
        /// </summary>
        public ResultCode ChangeCameraID(string targetFile, string cameraID)
        {
            return change(targetFile, "/WCAM/SystemSettings/CameraID", i => cameraID);
        }

        /// <summary>
        /// VPU接続のSSIDキー (config7.xml: WirelessSettings/Station1/Link2VPU/Key)
        /// </summary>
        public ResultCode ChangeSsidKey(string targetFile, string ssidKey)
        {
            return change(targetFile, "/WCAM/WirelessSettings/Station1/Link2VPU/Key", i => ssidKey);
        }

        /// <summary>
        /// VPU接続のSSIDキー (WV-BWC4000: config2.xml の Link2VPU/Key)
        /// </summary>
        public ResultCode ChangeSsidKeyBWCmk4(string targetFile, string ssidKey)
        {
            // The // step matches a Link2VPU/Key pair at any depth below WCAM, not only under
            // Station1, and every match gets the same key.
            return change(targetFile, "/WCAM//Link2VPU/Key", i => ssidKey);
        }

        /// <summary>
        /// 記録の映像符号化方式 (Recording の encoding 属性)
        /// </summary>
        public ResultCode ChangeVideoEncoding(string targetFile, VideoEncoding encoding)
        {
            // Selecting the attribute node lets change set its value through InnerText, and the
            // enum member name, H264, is what gets written.
            return change(targetFile, "/WCAM//Recording/@encoding", i => encoding.ToString());
        }

        /// <summary>
        /// サーバーのネットワーク認証情報 (config0a.xml の ID / PW) を空にする。送る前に消す。
        /// </summary>
        public ResultCode ChangeServerNWAuth(string targetFile, string modelName)
        {
            // The union matches every ID and PW element at any depth, and each has its text set to
            // empty while the element itself stays in place.
            return change(targetFile, "/WCAM//ID | /WCAM//PW", i => string.Empty);
        }

        /// <summary>
        /// xpath の各ノードの値を value(番号) にする (null は変えない)。ノードが無ければ InvalidFile。
        /// </summary>
        private ResultCode change(string targetFile, string xpath, Func<int, string> value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // Keeping whitespace leaves the layout of the saved file as it was loaded, apart
                // from the changed values.
                doc.PreserveWhitespace = true;
                doc.Load(targetFile);
                XmlNodeList nodes = doc.SelectNodes(xpath);
                // With no match the file is not saved and the call reports InvalidFile.
                if (0 == nodes.Count)
                {
                    return ResultCode.InvalidFile;
                }
                for (int i = 0; i < nodes.Count; i++)
                {
                    string text = value(i);
                    if (null != text)
                    {
                        nodes[i].InnerText = text;
                    }
                }
                doc.Save(targetFile);
                return ResultCode.Succeed;
            }
            catch (Exception)
            {
                // Load, select and save errors end here as InvalidFile, the same code as an XPath
                // with no match.
                return ResultCode.InvalidFile;
            }
        }
    }
}
