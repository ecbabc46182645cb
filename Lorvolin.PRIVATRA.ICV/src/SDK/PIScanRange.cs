/*
 * Loads and saves two lists of IPv4 address strings, one to scan and one to exclude, kept as plain
 * XML in PIScanRange.xml in the directory returned by UtilityFE.GetVpuSettingFileDirectory.
 * readXmlFile deserializes a PIScanRangeInfo and rejects it when both lists are null or empty. It
 * then strips whitespace from every entry in place and requires each entry to be four
 * dot-separated numbers from 0 to 255 before handing the object out. writeXmlFile serializes the
 * object straight to the setting path. Errors are logged and reported as a false return.
 */
namespace Lorvolin.PRIVATRA.ICV.SDK {
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Reflection;
    using System.Xml.Serialization;

    using Lorvolin.PRIVATRA.ICV.APFW.Core;
    using Lorvolin.PRIVATRA.ICV.APFW.Util;
    using Lorvolin.PRIVATRA.ICV.FE;


    /// <summary>
    /// PIパラメータ関連情報
    /// </summary>
    public static class PIScanRange {
        /// <summary>
        /// FE設定ファイル存在有無確認
        /// </summary>
        /// <returns>true : 存在, false : 存在しない</returns>
        public static bool IsExistFileInFESetting() {
            // Only presence is tested; whether the content is valid is left to readXmlFile.
            string fSettingFileName = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), "PIScanRange.xml");
            return File.Exists(fSettingFileName);
        }

        /// <summary>
        /// PIパラメータ関連ファイル読み込み
        /// </summary>
        /// <param name="aInfo">パラメータ</param>
        /// <param name="boNoSuccesLog">成功ログかどうか</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool readXmlFile(out PIScanRangeInfo aInfo, bool boNoSuccesLog = false) {
            // aInfo stays null on every false return and is assigned only after all checks pass.
            aInfo = null;
            string fFileNameReal = string.Empty;
            string fFileName = "PIScanRange.xml";
            try {
                fFileNameReal = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);

                PIScanRangeInfo wInfo;
                if (!ICVUtil.XMLFileToObject<PIScanRangeInfo>(fFileNameReal, out wInfo)) {
                    ICVApplication.AppLogger.Error("[CFG] PIScanRange.readXmlFile - OBJ : [ {0} ] failer.", fFileNameReal);
                    return false;
                }
                // This debug line records only that deserialization worked. The null, empty and
                // address checks below can still reject the file.
                if (!boNoSuccesLog) {
                    ICVApplication.AppLogger.Debug("[CFG] PIScanRange.readXmlFile : [ {0} ] file read success.", fFileNameReal);
                }

                if (wInfo == null) {
                    ICVApplication.AppLogger.Error("[CFG] PIScanRange.readXmlFile - OUT is null : [ {0} ] failer.", fFileNameReal);
                    return false;
                }
                // The file is rejected only when both lists are missing or empty. A single empty
                // list is allowed, because valiedIPAddress accepts a null or empty array.
                if ((wInfo.NoScanAddress == null || wInfo.NoScanAddress.Length == 0)
                &&  (wInfo.ScanAddress == null || wInfo.ScanAddress.Length == 0)) {
                    ICVApplication.AppLogger.Error("[CFG] PIScanRange.readXmlFile - Empty : [ {0} ] failer.", fFileNameReal);
                    return false;
                }

                // チェック
                wInfo.NoScanAddress = ipStrTrimer(wInfo.NoScanAddress);
                // Both arrays are trimmed in place and kept in wInfo, so a successful read gives
                // the caller the cleaned strings.
                wInfo.ScanAddress   = ipStrTrimer(wInfo.ScanAddress);
                // スキャン対象除外IPチェック
                if (!valiedIPAddress(fFileNameReal, wInfo.NoScanAddress)) {
                    return false;
                }
                // スキャン対象IPチェック
                if (!valiedIPAddress(fFileNameReal, wInfo.ScanAddress)) {
                    return false;
                }

                // 成功OUT設定
                aInfo = wInfo;
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(ex, "[CFG] PIScanRange.readXmlFile : [ {0} ] file read error. ex={1}", fFileName, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 入力IPリストを空白カットしたものを返すだけ
        /// </summary>
        /// <param name="aIpStrs">入力IPリスト</param>
        /// <returns>空白カットしたIPリスト</returns>
        private static string[] ipStrTrimer(string[] aIpStrs) {
            if (aIpStrs == null || aIpStrs.Length == 0) {
                return aIpStrs;
            }
            // Elements are replaced inside the array that was passed in, so the input is modified
            // as well as returned; a null element stays null.
            for (int ii = 0;ii < aIpStrs.Length;ii++) {
                aIpStrs[ii] = ipStrTrimer(aIpStrs[ii]);
            }
            return aIpStrs;
        }
        /// <summary>
        /// 入力IPを空白カットしたものを返すだけ
        /// </summary>
        /// <param name="aIpStr">入力IP</param>
        /// <returns>空白カットしたIP</returns>
        private static string ipStrTrimer(string aIpStr) {
            if (string.IsNullOrEmpty(aIpStr)) {
                return aIpStr;
            }
            aIpStr = aIpStr.Replace(" ", "");       // 半角スペースカット
            aIpStr = aIpStr.Replace("\r", "");
            aIpStr = aIpStr.Replace("\n", "");
            aIpStr = aIpStr.Replace("\t", "");
            aIpStr = aIpStr.Replace("　", "");      // 全角スペースカット
            return aIpStr;
        }
        /// <summary>
        /// IPの文字列が正常か返すだけ
        /// </summary>
        /// <param name="aPath">ファイルパス</param>
        /// <param name="aIPAdrsAry">入力IPリスト</param>
        /// <returns>true:正常, false:異常</returns>
        private static bool valiedIPAddress(string aPath, string[] aIPAdrsAry) {
            // A null or empty array passes, so an absent list never fails the read on its own.
            if (aIPAdrsAry == null || aIPAdrsAry.Length == 0) {
                return true;
            }
            foreach(string fAaddress in aIPAdrsAry) {
                if (!valiedIPAddress(fAaddress)) {
                    ICVApplication.AppLogger.Error("[CFG] PIScanRange.readXmlFile - Value [ {0} ] : [ {1} ] failer.", fAaddress, aPath);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// IPの文字列が正常か返すだけ
        /// </summary>
        /// <param name="aIPAdrs">入力IPリスト</param>
        /// <returns>true:正常, false:異常</returns>
        private static bool valiedIPAddress(string aIPAdrs)
        {
            // An entry that was only whitespace becomes empty after trimming and fails here.
            if (string.IsNullOrEmpty(aIPAdrs))
            {
                return false;
            }
            // Exactly four dot-separated parts are required, so "1.2.3" and "1.2.3.4.5" fail. An
            // empty part, as in "1..2.3", fails the parse below.
            string[] fIPAdrsWk = aIPAdrs.Split(new char[] { '.' });
            if (fIPAdrsWk.Length != 4)
            {
                return false;
            }
            foreach (string fWord in fIPAdrsWk)
            {
                uint fWordInt;
                if (!uint.TryParse(fWord, out fWordInt))
                {
                    return false;
                }
                if (fWordInt > 255)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// PIパラメータファイル作成
        /// </summary>
        /// <param name="aInfo">PIパラメータ</param>
        /// <returns>判定(true:成功, false:失敗)</returns>
        public static bool writeXmlFile(PIScanRangeInfo aInfo) {
            string fFileName = "PIScanRange.xml";
            try {
                string fReal     = Path.Combine(UtilityFE.GetVpuSettingFileDirectory(), fFileName);

                // The object is written as given, with no temp copy, no encryption and no address
                // checks. Content that readXmlFile would reject can therefore still be saved.
                if (!ICVUtil.ObjectToXMLFile(aInfo, fReal)) {
                    ICVApplication.AppLogger.Error("[CFG] PIScanRange.writeXmlFile - FILE : [ {0} ] failer.", fReal);
                    return false;
                }
                ICVApplication.AppLogger.Debug("[CFG] PIScanRange.writeXmlFile : [ {0} ] file write success.", fReal);
            }
            catch(Exception ex) {
                ICVApplication.AppLogger.Error(ex, "[CFG] PIScanRange.writeXmlFile : [ {0} ] file write error. ex={1}", fFileName, ex.Message);
                return false;
            }
            return true;
        }

    }

    /// <summary>
    /// Defines the shape of the file. The XML root element is PIScan, and the two string arrays map
    /// to NoScanAddress and ScanAddress elements. The same properties are also marked as data
    /// contract members.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    [DataContract]
    [XmlRoot("PIScan")]
    public class PIScanRangeInfo {
        /// <summary>
        /// スキャン対象外IPリスト
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        [XmlElement("NoScanAddress")]
        public String[] NoScanAddress { get; set; }

        /// <summary>
        /// スキャン対象IPリスト
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        [DataMember]
        [XmlElement("ScanAddress")]
        public String[] ScanAddress { get; set; }
    }
}
