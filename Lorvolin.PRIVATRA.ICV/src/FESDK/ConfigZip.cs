/*
 * Packs device settings into archives and unpacks them, and moves VPU and front-end settings to
 * and from encrypted files for a VPU. Each Compress method builds a Config, Radar and Field folder
 * tree inside a unique temp folder, passes that folder to MGZip.Compress and then deletes it. Each
 * Decompress method extracts an archive into a folder the caller supplies, rebuilds an object list
 * in a fixed order, lists the radar and field files, and on any failure deletes the three
 * subfolders and nulls every output. The Export/Import Ver40 methods exchange ca.xml and
 * ca_ext.xml through a controller API with AES encryption. The helpers strip XML nodes, copy files
 * under archive names, and convert CFN rules and permissions to and from XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.Utility;
using Lorvolin.PRIVATRA.ICV.Mk25VpuSettingLibrary;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public partial class ConfigZip
    {
        //UEは使用しないが、当プロジェクトを参照しているため従来と同様の値を設定。
        private const string configName = "Config.cfg";
        /// <summary>
        /// Name of the archive subfolder that holds every settings file. On failure the Decompress
        /// methods delete rootPath combined with this name.
        /// </summary>
        private const string configfolder = "Config";
        /// <summary>
        /// Subfolder that holds copies of the radar library files. outputRaderLibFiles fills it and
        /// getRaderLibFiles lists it after extraction.
        /// </summary>
        private const string radarfolder = "Radar";
        /// <summary>
        /// Subfolder that holds field files. RemoveNoOutData also uses this constant's value as an
        /// XML element name under LoginInfo/Login, so renaming it changes that removal too.
        /// </summary>
        private const string fieldfolder = "Field";
        /// <summary>
        /// fieldPrefix and fieldExtension build the archive names field1.txt, field2.txt and so on.
        /// The number is the 1-based position in the input array.
        /// </summary>
        public const string fieldPrefix = "field";
        public const string fieldExtension = ".txt";

        //Ver2.5形式
        //VPUSettingLibに無い定数のため、現状は直書きとする。(AutoTest071をport時に変更）
        private const string vpuConfigName = "VPUSetting.xml";
        /// <summary>
        /// Front-end application settings XML. updateConfigApplicationVer25 writes it in the
        /// Ver2.5, Ver3.0 and Ver4.0 archives, and DecompressVer25, DecompressVer30 and
        /// DecompressVer40 read it back.
        /// </summary>
        private const string feConfigName = "FEAppSetting.xml";
        //Ver3.0形式
        //VPUSettingLibから持ってきてます（mk4は参照できないので
        private const string vpuConfigNameV30_12 = "VPUSetting_v30_12.xml";
        /// <summary>
        /// There is one file per Ver3.0 detail level. CompressVer30 writes all fourteen, and
        /// DecompressVer30 picks the newest one that its targetVPU argument allows.
        /// </summary>
        private const string vpuConfigNameV30_20 = "VPUSetting_v30_20.xml";
        private const string vpuConfigNameV30_30 = "VPUSetting_v30_30.xml";
        private const string vpuConfigNameV30_40 = "VPUSetting_v30_40.xml";
        private const string vpuConfigNameV30_50 = "VPUSetting_v30_50.xml";
        private const string vpuConfigNameV30_51 = "VPUSetting_v30_51.xml";
        private const string vpuConfigNameV30_60 = "VPUSetting_v30_60.xml";
        private const string vpuConfigNameV30_70 = "VPUSetting_v30_70.xml";
        private const string vpuConfigNameV30_80 = "VPUSetting_v30_80.xml";
        private const string vpuConfigNameV30_90 = "VPUSetting_v30_90.xml";
        private const string vpuConfigNameV30_100 = "VPUSetting_v30_100.xml";
        private const string vpuConfigNameV30_110 = "VPUSetting_v30_110.xml";
        private const string vpuConfigNameV30_120 = "VPUSetting_v30_120.xml";
        private const string vpuConfigNameV30_130 = "VPUSetting_v30_130.xml";
        //Ver4.0
        private const string vpuConfigNameV40 = "VPUSetting_v40.xml";

        /// <summary>
        /// Binary file for DefaultClassifyTag. The legacy Compress writes every such tag in the
        /// list into it, one after another. The newer formats write at most one tag, the last one
        /// found.
        /// </summary>
        public const string defaultClassifyName = "DefaultClassify.txt";
        /// <summary>
        /// CFN rule file. Legacy archives store BinaryFormatter output here, while the Ver2.5,
        /// Ver3.0 and Ver4.0 archives store the rule as XML text written by writerCFNRule.
        /// </summary>
        public const string cfnRuleName = "CFNRuleList.xml";
        /// <summary>
        /// These are the stored flag values for CFN required fields. cfnRequiredValue and
        /// cfnRequiredValueForDB write the same letters as literals, so editing these constants
        /// alone does not change what those methods produce.
        /// </summary>
        public const string CFNREQUIRED_YES = "y";
        public const string CFNREQUIRED_NO = "n";


        /// <summary>
        /// Names of the files exchanged through tmpFolder by the Export and Import Ver40 methods.
        /// They are AES-encrypted unless the debug flag asks for plain output.
        /// </summary>
        private const string vpuConfigNameForUDE = "ca.xml";
        private const string feConfigNameForUDE = "ca_ext.xml";

        /// <summary>
        /// Builds a legacy archive. Every list item except CFNRule and DefaultClassifyTag is
        /// binary-serialized into Config.cfg in list order, and those two types go to their own
        /// files. Radar and field files are then copied and the staging folder is compressed to
        /// mgzFileName. The method returns true only when every step succeeds; any exception is
        /// swallowed and gives false.
        /// </summary>
        public static bool Compress(string mgzFileName, object[] infolist, string[] radarlib, string[] fieldfile)
        {
            bool ret = false;
            string tempFolder = null;
            FileStream stream = null;

            try
            {
                // Staging folder from TempManager. Everything below is written inside it, and the
                // finally block removes it whether or not the archive was built.
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                #region serialize info list
                // A null list skips the Config folder completely, so the archive then holds only
                // the Radar and Field content.
                if (infolist != null)
                {
                    string fileFolder = Path.Combine(tempFolder, configfolder);
                    // Directory.CreateDirectory reports failure by throwing, which the outer catch
                    // turns into a false result. The null test is only an extra guard.
                    if (Directory.CreateDirectory(fileFolder) == null)
                    {
                        throw new Exception("Err create directory");
                    }

                    //write deviceinfo
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Create, FileAccess.Write);
                    // Objects are written back to back into one stream with no count or header.
                    // Decompress reads objects until the stream position reaches its length, so
                    // nothing else may be appended to this file.
                    foreach (object info in infolist)
                    {
                        // Without this filter, the CFN rules and classify tags would be written
                        // here and again into their own files below. Decompress would then return
                        // them twice.
                        if (!(info is CFNRule) && !(info is DefaultClassifyTag))
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(stream, info);
                        }
                    }
                    // The stream is closed before the variable is reused. The finally block only
                    // sees the last stream stored in the variable, so an earlier stream left open
                    // would not be closed there.
                    stream.Close();
                    // CFN Valid check Rule
                    stream = new FileStream(Path.Combine(fileFolder, cfnRuleName), FileMode.Create, FileAccess.Write);
                    // Every CFNRule in the list is written to this file, but Decompress
                    // deserializes only the first object it holds.
                    for (int i = 0; i < infolist.Length; i++)
                    {
                        if (infolist[i] is CFNRule)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            // The rule is sent through XML and back (serializeCFNRule, then
                            // deserializeCFNRule) before binary serialization. The binary file
                            // therefore stores a new CFNRule that carries only the state
                            // XmlSerializer handles.
                            binFormatter.Serialize(stream, deserializeCFNRule(serializeCFNRule((CFNRule)infolist[i])));
                        }
                    }
                    stream.Close();
                    // Default Classify
                    stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Create, FileAccess.Write);
                    // The file is created even when the list holds no DefaultClassifyTag, and it
                    // then stays zero bytes long. Decompress skips it because it checks for Length
                    // > 0.
                    for (int i = 0; i < infolist.Length; i++)
                    {
                        if (infolist[i] is DefaultClassifyTag)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(stream, infolist[i]);
                        }
                    }
                    stream.Close();
                }
                #endregion
                //write radar library files
                outputRaderLibFiles(tempFolder, radarlib);

                //write field files
                outputFieldFiles(tempFolder, fieldfile);

                //do compress
                if (!MGZip.Compress(tempFolder, mgzFileName))
                {
                    // MGZip signals failure through its return value. Throwing here routes that
                    // failure to the same catch as the other errors, so ret stays false.
                    throw new Exception("Err compress config file");
                }
                ret = true;

            }
            catch
            {
            }
            finally
            {
                // An open stream reaches this point only when an exception broke off a write. On
                // the normal path the stream was already closed, and closing a closed FileStream
                // again has no effect.
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }

                if (tempFolder != null)
                {
                    try
                    {
                        // The staging folder is deleted recursively and errors are ignored. A
                        // locked file can leave the folder behind without changing the returned
                        // result.
                        Directory.Delete(tempFolder, true);
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Extracts a legacy archive into rootPath and rebuilds the object list. It takes every
        /// object from Config.cfg in stored order, with compatibility fixes for older
        /// ConfigApplication and RecordInfo data, then at most one CFN rule and one
        /// DefaultClassifyTag. Extracted files stay in rootPath on success, and radarlib and
        /// fieldfile point into that folder, so the caller owns it. When Config.cfg is missing,
        /// infolist stays null even though the call returns true.
        /// </summary>
        public static bool Decompress(string mgzFileName, string rootPath, out object[] infolist, out string[] radarlib, out string[] fieldfile)
        {
            bool ret = false;
            FileStream stream = null;

            try
            {
                // Set to null first because the success path can finish without reaching the
                // assignment below, which happens when the archive has no Config.cfg.
                infolist = null;

                if (!MGZip.Decompress(mgzFileName, rootPath))
                {
                    throw new Exception("Err decompress config file");
                }

                //read and deserialize info
                string fileFolder = Path.Combine(rootPath, configfolder);
                if (File.Exists(Path.Combine(fileFolder, configName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Open, FileAccess.Read);
                    List<object> infoList = new List<object>();
                    // Reads objects until the end of the stream, matching the way Compress writes
                    // them back to back. A truncated or unreadable object throws, and the whole
                    // call fails.
                    while (stream.Position < stream.Length)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        // Each BinaryFormatter read in this class installs an
                        // ICVObjectDeserializationBinder. The binder maps the stored assembly and
                        // type names to the types that are created.
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);

                        // 2016年度まで以前の機種との互換性を取るための処理
                        if (info is ConfigApplication)
                        {
                            ConfigApplication confApp = info as ConfigApplication;
                            // Older data stored the choice only in DeleteFileMethod, so the two
                            // mismatched pairs are mapped onto DeleteFileMethod2. For example,
                            // Confirmation with No_Confirmation becomes Confirmation, and
                            // No_Confirmation with Confirmation becomes Force. Any other pair is
                            // kept as stored.
                            if (confApp.DeleteFileMethod == ConfigApplication.DeleteVideoMethod.Confirmation && confApp.DeleteFileMethod2 == ConfigApplication.DeleteVideoMethod2.No_Confirmation)
                            {
                                confApp.DeleteFileMethod2 = ConfigApplication.DeleteVideoMethod2.Confirmation;
                            }
                            else if (confApp.DeleteFileMethod == ConfigApplication.DeleteVideoMethod.No_Confirmation && confApp.DeleteFileMethod2 == ConfigApplication.DeleteVideoMethod2.Confirmation)
                            {
                                confApp.DeleteFileMethod2 = ConfigApplication.DeleteVideoMethod2.Force;
                            }

                            // Data without field attributes gets five empty defaults and five "Not
                            // Specified" attributes, one for each of the five field slots.
                            if (confApp.FieldAttribute == null)
                            {
                                confApp.FieldDefault = new string[5] { "", "", "", "", "" };
                                confApp.FieldAttribute = new string[5] { "Not Specified", "Not Specified", "Not Specified", "Not Specified", "Not Specified" };
                            }

                            // ServerIPAddressTo takes the value of ServerIPAddress only when
                            // ServerIPAddressTo is empty and ServerIPAddress is set. A value
                            // already in ServerIPAddressTo is never overwritten.
                            if (string.IsNullOrEmpty(confApp.ServerIPAddressTo) && !string.IsNullOrEmpty(confApp.ServerIPAddress))
                            {
                                confApp.ServerIPAddressTo = confApp.ServerIPAddress;
                            }
                        }

                        // 2016年度まで以前の機種との互換性を取るための処理
                        if (info is RecordInfo)
                        {
                            RecordInfo recInfo = info as RecordInfo;
                            // An undefined back-recording preset is read as LAST. Any defined
                            // value is kept.
                            if (recInfo.BackRecPreset == InitBackRecPreset.UNDEFINED)
                            {
                                recInfo.BackRecPreset = InitBackRecPreset.LAST;
                            }
                        }
                        // 2016年度まで以前の機種との互換性を取るための処理　ここまで

                        infoList.Add(info);
                    }
                    // Setting the variable to null after each file means the finally block never
                    // closes a stream that was already disposed.
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    //read and deserialize CFN Rule
                    if (File.Exists(Path.Combine(fileFolder, cfnRuleName)))
                    {
                        stream = new FileStream(Path.Combine(fileFolder, cfnRuleName), FileMode.Open, FileAccess.Read);
                        // A zero-length file is skipped; Compress writes one when the list had no
                        // CFNRule. Only the first object is read, even when Compress stored
                        // several rules.
                        if (stream.Length > 0)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Binder = new ICVObjectDeserializationBinder();
                            object info = binFormatter.Deserialize(stream);
                            infoList.Add(info);
                        }
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                    //read and deserialize Default Classify
                    if (File.Exists(Path.Combine(fileFolder, defaultClassifyName)))
                    {
                        stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Open, FileAccess.Read);
                        // The default classify file uses the same single-object read. An empty
                        // file adds nothing to the list.
                        if (stream.Length > 0)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Binder = new ICVObjectDeserializationBinder();
                            object info = binFormatter.Deserialize(stream);
                            infoList.Add(info);
                        }
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                    // The CFN rule and the default classify tag, when present, come after all
                    // Config.cfg objects in the returned array.
                    infolist = infoList.ToArray();
                }

                //read file name of radar library files
                getRaderLibFiles(rootPath, out radarlib);

                //read file name of field files
                getFieldFiles(rootPath, out fieldfile);

                ret = true;
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is not rethrown. The caller sees
                // false with every out value set to null.
                ICVApplication.AppLogger.Debug(string.Format("*** Decompress NG: {0}", ex.Message));

                //remove temporary files
                if (Directory.Exists(Path.Combine(rootPath, configfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, configfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, radarfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, radarfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, fieldfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, fieldfolder), true);
                    }
                    catch
                    {
                    }
                }
                // The out values are set here because the exception may have occurred before some
                // of them were assigned. C# requires every out parameter to be assigned on every
                // return path.
                infolist = null;
                radarlib = null;
                fieldfile = null;
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds a Ver2.5 archive. The VPU settings go to VPUSetting.xml through VPUSettingConvert
        /// and the ConfigApplication goes to FEAppSetting.xml. Only AdminInfo and ClassifyTagList
        /// are binary-serialized into Config.cfg. The last DefaultClassifyTag is stored in binary
        /// form and the last CFNRule as XML text. Any other setting object reaches the archive only
        /// through the two XML files. Errors give false, and the staging folder is deleted whenever
        /// it was created.
        /// </summary>
        public static bool CompressVer25(string strFilePathName, object[] infoList, string[] radarGunLibrary, string[] fieldFiles)
        {
            bool ret = false;
            string tempFolder = null;
            FileStream stream = null;

            try
            {
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                #region serialize info list
                if (infoList != null)
                {
                    string fileFolder = Path.Combine(tempFolder, configfolder);
                    if (Directory.CreateDirectory(fileFolder) == null)
                    {
                        throw new Exception("Err create directory");
                    }

                    //write vpu settings(Ver3.0)
                    string fileName = Path.Combine(fileFolder, vpuConfigName);

                    // VPUSettingConvert receives the whole list and writes the file from it. If it
                    // returns false, the archive is abandoned.
                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file");
                    }

                    //write fe settings(Ver3.0)
                    fileName = Path.Combine(fileFolder, feConfigName);
                    // The return value is ignored. A list without a ConfigApplication simply
                    // leaves FEAppSetting.xml out of the archive.
                    updateConfigApplicationVer25(infoList, fileName);

                    // CFN Ruleの書き込み用
                    CFNRule cfnRule = null;
                    // Later matches in the loop overwrite earlier ones, so when the list has
                    // duplicates, the last DefaultClassifyTag and the last CFNRule are the ones
                    // stored.
                    DefaultClassifyTag defaultClassify = null;

                    //write device infomation
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Create, FileAccess.Write);
                    foreach (object info in infoList)
                    {
                        // In this format only these two types go into the binary Config.cfg.
                        // DecompressVer25, DecompressVer30 and DecompressVer40 filter for the same
                        // two types when they read the file.
                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(stream, info);
                        }
                        if (info is CFNRule)
                            cfnRule = (CFNRule)info;
                        if (info is DefaultClassifyTag)
                            defaultClassify = (DefaultClassifyTag)info;
                    }
                    stream.Close();

                    //write Default Classify
                    string cfnxmlFile = Path.Combine(fileFolder, defaultClassifyName);
                    // When no DefaultClassifyTag was found, the file is not created, and the
                    // decompress methods then skip it because File.Exists is false.
                    if (defaultClassify != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Create, FileAccess.Write);
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(stream, defaultClassify);
                    }
                    // This acts on whatever stream the variable holds. That is either the new
                    // classify stream or, when no tag was found, the Config.cfg stream closed
                    // above, and closing it again has no effect.
                    stream.Close();
                    stream.Dispose();
                    stream = null;

                    //write CFN Ruleのファイル書き込み
                    cfnxmlFile = Path.Combine(fileFolder, cfnRuleName);
                    // The rule is written as XML text, unlike the binary CFN file of the legacy
                    // format. readerCFNRule reads it back.
                    if (cfnRule != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        // writerCFNRule closes the writer itself. Dispose at the end of the using
                        // block is then a second close, which has no further effect.
                        using (StreamWriter writer = new StreamWriter(cfnxmlFile))
                        {
                            writerCFNRule(writer, cfnRule);
                        }
                    }
                }
                #endregion

                //write radar library files
                outputRaderLibFiles(tempFolder, radarGunLibrary);

                //write field files
                outputFieldFiles(tempFolder, fieldFiles);

                //do compress
                if (!MGZip.Compress(tempFolder, strFilePathName))
                {
                    // A false result from MGZip becomes an exception so that it takes the same
                    // path as every other failure.
                    throw new Exception("Err compress config file");
                }
                ret = true;

            }
            catch
            {
            }
            finally
            {
                // A stream is still open here only when serialization threw partway through.
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }

                if (tempFolder != null)
                {
                    try
                    {
                        // The staging folder is always temporary. Only the archive at
                        // strFilePathName remains after the call.
                        Directory.Delete(tempFolder, true);
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Convenience overload that writes with ModelListExport set to false.
        /// </summary>
        public static bool CompressVer30(string strFilePathName, object[] infoList, string[] radarGunLibrary, string[] fieldFiles)
        {
            return CompressVer30(strFilePathName, infoList, radarGunLibrary, fieldFiles, false);
        }
        /// <summary>
        /// Works like CompressVer25 but writes the VPU settings once for each Ver3.0 detail level,
        /// then a Ver4.0 file, then the combined VPUSetting.xml, sixteen VPU XML files in all,
        /// through one VPUSettingConvert. Before each WriteFile, DataOperation.CmpV30Control is
        /// given the matching VpuVer30_Detail value, so each control call must stay directly before
        /// its write. No call restores an earlier value afterwards. The first failed write abandons
        /// the archive with false.
        /// </summary>
        public static bool CompressVer30(string strFilePathName, object[] infoList, string[] radarGunLibrary, string[] fieldFiles, bool modelListExport)
        {
            bool ret = false;
            string tempFolder = null;
            FileStream stream = null;

            try
            {
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                #region serialize info list
                if (infoList != null)
                {
                    string fileFolder = Path.Combine(tempFolder, configfolder);
                    if (Directory.CreateDirectory(fileFolder) == null)
                    {
                        throw new Exception("Err create directory");
                    }

                    //write vpu settings(Ver3.0)
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_12);
                    // This first write runs under the Ver30_12 setting chosen just above, and each
                    // later block repeats the same pair: set the detail level, then write the file
                    // for it.
                    string fileName = Path.Combine(fileFolder, vpuConfigNameV30_12);
                    // ModelListExport is set once on the shared converter and applies to every
                    // write that follows.
                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert { ModelListExport = modelListExport };
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_12)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_20);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_20);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_20)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_30);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_30);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_30)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_40);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_40);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_40)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_50);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_50);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_50)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_51);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_51);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_51)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_60);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_60);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_60)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_70);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_70);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_70)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_80);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_80);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_80)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_90);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_90);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_90)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_100);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_100);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_100)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_110);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_110);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_110)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_120);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_120);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_120)");
                    }
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver30_130);
                    fileName = Path.Combine(fileFolder, vpuConfigNameV30_130);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v30_130)");
                    }

                    //write vpu settings(Ver4.0)
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver40);
                    // The Ver4.0 file is written in the same pass, so one archive can serve
                    // readers that look for either the Ver3.0 or the Ver4.0 file.
                    fileName = Path.Combine(fileFolder, vpuConfigNameV40);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting_v40)");
                    }

                    //write vpu settings
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.CmpAll);
                    // The last write runs under CmpAll and produces the plain VPUSetting.xml.
                    // DecompressVer25 reads that file, and DecompressVer30 falls back to it.
                    fileName = Path.Combine(fileFolder, vpuConfigName);
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        throw new Exception("Err write vpu config file(VPUSetting)");
                    }

                    //write fe settings(Ver3.0)
                    fileName = Path.Combine(fileFolder, feConfigName);
                    // As in CompressVer25, the result is ignored, and FEAppSetting.xml is missing
                    // when the list has no ConfigApplication.
                    updateConfigApplicationVer25(infoList, fileName);

                    // CFN Ruleの書き込み用
                    CFNRule cfnRule = null;
                    DefaultClassifyTag defaultClassify = null;

                    //write device infomation
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Create, FileAccess.Write);
                    // Same rules as CompressVer25: only AdminInfo and ClassifyTagList go into
                    // Config.cfg, and the last CFNRule and the last DefaultClassifyTag are the
                    // ones kept.
                    foreach (object info in infoList)
                    {
                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(stream, info);
                        }
                        if (info is CFNRule)
                            cfnRule = (CFNRule)info;
                        if (info is DefaultClassifyTag)
                            defaultClassify = (DefaultClassifyTag)info;
                    }
                    stream.Close();

                    //write Default Classify
                    string cfnxmlFile = Path.Combine(fileFolder, defaultClassifyName);
                    if (defaultClassify != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Create, FileAccess.Write);
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(stream, defaultClassify);
                    }
                    // This closes either the classify stream or the Config.cfg stream that was
                    // already closed. Setting the variable to null keeps the finally block away
                    // from it.
                    stream.Close();
                    stream.Dispose();
                    stream = null;

                    //write CFN Ruleのファイル書き込み
                    cfnxmlFile = Path.Combine(fileFolder, cfnRuleName);
                    // The CFN rule is stored as XML text, in the form that readerCFNRule expects.
                    if (cfnRule != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        using (StreamWriter writer = new StreamWriter(cfnxmlFile))
                        {
                            writerCFNRule(writer, cfnRule);
                        }
                    }
                }
                #endregion

                //write radar library files
                outputRaderLibFiles(tempFolder, radarGunLibrary);

                //write field files
                outputFieldFiles(tempFolder, fieldFiles);

                //do compress
                if (!MGZip.Compress(tempFolder, strFilePathName))
                {
                    throw new Exception("Err compress config file");
                }
                ret = true;

            }
            catch
            {
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }

                if (tempFolder != null)
                {
                    try
                    {
                        Directory.Delete(tempFolder, true);
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Convenience overload that writes with ModelListExport set to false.
        /// </summary>
        public static bool CompressVer40(string strFilePathName, object[] infoList, string[] radarGunLibrary, string[] fieldFiles)
        {
            return CompressVer40(strFilePathName, infoList, radarGunLibrary, fieldFiles, false);
        }
        /// <summary>
        /// Ver4.0形式でSSD情報のみの設定ファイルを作成する
        /// </summary>
        public static bool CompressSSDVer40(string strFilePathName, SSDInfo ssdInfo)
        {
            // Passes a list with one item. The archive gets VPUSetting_v40.xml written from the
            // SSDInfo and an empty Config.cfg, because the FileStream is created even when nothing
            // matches. There is no FE, classify or CFN file, and no Radar or Field folder, because
            // those items are absent and both file arrays are null.
            return CompressVer40(strFilePathName, new object[] { ssdInfo }, null, null);
        }
        /// <summary>
        /// Builds a Ver4.0 archive. The VPU settings go only to VPUSetting_v40.xml, written under
        /// CmpV30Control(Ver40). The FE XML, Config.cfg, default classify file and CFN rule file
        /// are the same as in CompressVer30. DecompressVer40 reads this layout back.
        /// </summary>
        public static bool CompressVer40(string strFilePathName, object[] infoList, string[] radarGunLibrary, string[] fieldFiles, bool modelListExport)
        {
            bool ret = false;
            string tempFolder = null;
            FileStream stream = null;

            try
            {
                tempFolder = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                #region serialize info list
                if (infoList != null)
                {
                    string fileFolder = Path.Combine(tempFolder, configfolder);
                    if (Directory.CreateDirectory(fileFolder) == null)
                    {
                        throw new Exception("Err create directory");
                    }

                    //write vpu settings(Ver4.0)
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver40);
                    string fileName = Path.Combine(fileFolder, vpuConfigNameV40);
                    // ModelListExport applies to the single VPU write below.
                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert { ModelListExport = modelListExport };
                    if (!vpuSettingConvert.WriteFile(infoList, fileName))
                    {
                        // If the only VPU write fails, no archive is created and the result is
                        // false.
                        throw new Exception("Err write vpu config file(VPUSetting_v40)");
                    }

                    //write fe settings(Ver4.0)
                    fileName = Path.Combine(fileFolder, feConfigName);
                    // Writes the FE settings in the Ver2.5 XML form; the same file name is used in
                    // every newer format.
                    updateConfigApplicationVer25(infoList, fileName);

                    // CFN Ruleの書き込み用
                    CFNRule cfnRule = null;
                    DefaultClassifyTag defaultClassify = null;

                    //write device infomation
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Create, FileAccess.Write);
                    // Only AdminInfo and ClassifyTagList are written here. The last CFNRule and
                    // the last DefaultClassifyTag are kept for the steps that follow.
                    foreach (object info in infoList)
                    {
                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            BinaryFormatter binFormatter = new BinaryFormatter();
                            binFormatter.Serialize(stream, info);
                        }
                        if (info is CFNRule)
                            cfnRule = (CFNRule)info;
                        if (info is DefaultClassifyTag)
                            defaultClassify = (DefaultClassifyTag)info;
                    }
                    stream.Close();

                    //write Default Classify
                    string cfnxmlFile = Path.Combine(fileFolder, defaultClassifyName);
                    if (defaultClassify != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Create, FileAccess.Write);
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Serialize(stream, defaultClassify);
                    }
                    // This closes either the new classify stream or the Config.cfg stream that was
                    // already closed, whichever the variable holds.
                    stream.Close();
                    stream.Dispose();
                    stream = null;

                    //write CFN Ruleのファイル書き込み
                    cfnxmlFile = Path.Combine(fileFolder, cfnRuleName);
                    if (cfnRule != null && !string.IsNullOrEmpty(cfnxmlFile))
                    {
                        using (StreamWriter writer = new StreamWriter(cfnxmlFile))
                        {
                            writerCFNRule(writer, cfnRule);
                        }
                    }
                }
                #endregion

                //write radar library files
                outputRaderLibFiles(tempFolder, radarGunLibrary);

                //write field files
                outputFieldFiles(tempFolder, fieldFiles);

                //do compress
                if (!MGZip.Compress(tempFolder, strFilePathName))
                {
                    throw new Exception("Err compress config file");
                }
                ret = true;

            }
            catch
            {
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }

                if (tempFolder != null)
                {
                    try
                    {
                        Directory.Delete(tempFolder, true);
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds ca.xml in tmpFolder from the VPU's current configuration. Each section is fetched
        /// through ctrlApiCfg and all sections are merged under one VPU root. RemoveNoOutData then
        /// strips the result, and the XML is written to a private temp folder before it is copied
        /// in plain form or AES-encrypted to the final path. The method returns false at the first
        /// failed fetch, write, copy or encryption, and the temp folder is removed on every exit.
        /// </summary>
        public static bool ExportVPUSettingVer40(string tmpFolder, object[] infoList, IICVFEConfigControllerAPI ctrlApiCfg, bool boNoEncOutForDEBUG)
        {
            // A null infoList returns false before any temp folder is created.
            if (infoList == null)
            {
                return false;
            }

            // Final output path in the caller's folder. The XML is first written to a private temp
            // folder and reaches this path only through a copy or through encryption.
            string vpuConfigNameFinal = Path.Combine(tmpFolder, vpuConfigNameForUDE);

            string strOtfTemp = null;
            try
            {
                strOtfTemp = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                //VPU各項目の設定取得
                string[] tags = new string[] {
                    "<LoginInfo>", "<StreamSettings>", "<RecordingSettings>", "<TriggerSettings>", "<SpeedTriggerSettings>",
                    "<TimeSettings>", "<SystemSettings>", "<DeviceSettings>", "<DeviceInformation>", "<NetworkSettings>",
                    "<WirelessSettings>", "<ServerSettings>", "<ProtocolSettings>", "<CameraSettings>", "<BodyWornCameraSettings>",
                    "<TriggerFilterSettings>" , "<UEMS2Settings>" 
                };
                // Sections are fetched one at a time with a query made of the VPU tag followed by
                // the section tag, for example "<VPU><TimeSettings>". The first result other than
                // S_OK logs that query and returns false, so a partial ca.xml is never produced.
                List<string> vpuSettingXMList = new List<string>();
                foreach (string tag in tags)
                {
                    string updateDocTag = "<VPU>" + tag;
                    string xml = null;
                    if (ResultCode.S_OK != ctrlApiCfg.VpuControl_ConfigIF_GetConfigXML(updateDocTag, out xml))
                    {
                        ICVApplication.AppLogger.Error("ExportVPUSettingVer40 : Err read vpu config file. (tag= {0} )", updateDocTag);
                        return false;
                    }
                    vpuSettingXMList.Add(xml);
                }

                //VPU各項目の設定が格納されたXMLを纏めて１つにする処理
                StringBuilder vpuSettingXMLSB = new StringBuilder();
                foreach (string xml in vpuSettingXMList)
                {
                    // Each reply is parsed separately and only the children of its first VPU
                    // element are kept, so the merged text ends up with a single VPU wrapper. If a
                    // reply has no VPU element, SelectSingleNode returns null and the outer catch
                    // turns the error into false.
                    XmlDocument vpuDoc = new XmlDocument();
                    vpuDoc.LoadXml(xml);
                    XmlNode nodeVpu = vpuDoc.SelectSingleNode("//VPU");
                    vpuSettingXMLSB.Append(nodeVpu.InnerXml);
                }

                //VPU配下に配置を行なう
                string vpuSetting = "<VPU>" + vpuSettingXMLSB.ToString() + "</VPU>";

                //X00-001#437
                //フィールドNo付き複数アイテムのフィールドNo無し項目削除
                //CFN入力省略禁止フラグ、FIELD_AttributeのOFF値(Not_Specified)設定無し、
                vpuSetting = RemoveNoOutData(vpuSetting);

                // The working file in the private temp folder has the same name as the final file.
                string vpuConfigTemp = Path.Combine(strOtfTemp, vpuConfigNameForUDE);

                // A write failure is logged with the temp path and returns false, and the finally
                // block still removes the temp folder.
                try
                {
                    using (StreamWriter writer = new StreamWriter(vpuConfigTemp))
                    {
                        writer.Write(vpuSetting);
                        writer.Flush();
                    }
                }

                catch (Exception)
                {
                    ICVApplication.AppLogger.Error("ExportVPUSettingVer40 : Err write vpu config file({0}).", vpuConfigTemp);
                    return false;
                }

                // With the debug flag, the plain XML is copied and replaces any existing file.
                // Otherwise the file is AES-encrypted directly into the final path, and any code
                // other than Success returns false.
                if (boNoEncOutForDEBUG)
                {
                    if (!DirFileUtil.CopyFile(vpuConfigTemp, vpuConfigNameFinal, true))
                    {
                        return false;
                    }
                }
                else
                {
                    //コピー前に暗号化
                    if (AesEncryption2.EncodeAesFileVPUmk4UDE(vpuConfigTemp, vpuConfigNameFinal) != (int)EnumCodes.Success)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ExportVPUSettingVer40 : error. ex={0}", ex.Message);
                return false;
            }
            finally
            {
                // Runs for every return inside the try block, including the early false returns,
                // so the plain temp XML is removed on every exit.
                DirFileUtil.DeleteDirectory(strOtfTemp);
            }
        }

        /// <summary>
        /// 【X00-001 #437】
        /// フィールドNo付き複数アイテムのフィールドNo無し項目削除
        /// CFN入力省略禁止フラグ、FIELD_AttributeのOFF値(Not_Specified)設定無し、
        /// </summary>
        private static string RemoveNoOutData(string xmlData)
        {
            // Parses the merged VPU XML, removes a fixed set of attributes and child elements that
            // are not exported, and returns the document without formatting. Each section is
            // looked up from the VPU root. A missing section gives a null element, and the helper
            // methods then do nothing, so absent sections are skipped rather than causing an
            // error.
            XDocument vpuSetDoc = XDocument.Parse(xmlData);

            // A relative XPath from the document node selects the root element named VPU.
            XElement vpuSetXelm = vpuSetDoc.XPathSelectElement("VPU");
            
            // The variable login serves as the current base element for every section below, not
            // only for the Login node.
            XElement login = null;
            XElement targetXelm = null;
            XElement innerXelm = null;

            //LoginInfo/Login
            login = vpuSetXelm.XPathSelectElement("LoginInfo/Login");

            // Only the Login element's own ts attribute is removed. Its children are handled by
            // the calls that follow.
            _RemoveXmlAttribute(ref login, "ts");   //時刻

            _RemoveXmlTag(ref login, "Officers");   //複数アイテムのフィールド9条の名の値が無いアイテムも出力されるので、項目ごと削除する
            // Removes every direct Login child whose name equals the fieldfolder constant's value,
            // not only the first one.
            _RemoveXmlTags(ref login, fieldfolder); //FieldNo無しF1～F5アイテム削除

            if (login != null)
            {
                // Removes only the first Auth child whose id attribute is 2. Any other Auth
                // entries stay.
                targetXelm = login.XPathSelectElement("Auth[@id='2']");
                if (targetXelm != null)
                {
                    targetXelm.Remove();
                }
            }

            //StreamSettings/RecAudio/RecA-Cam
            login = vpuSetXelm.XPathSelectElement("StreamSettings/RecAudio/RecA-Cam");
            // The caValue attribute is removed from the two RecAudio elements and from several
            // camera elements further down.
            _RemoveXmlAttribute(ref login, "caValue");

            //StreamSettings/RecAudio/RecA-Audio
            login = vpuSetXelm.XPathSelectElement("StreamSettings/RecAudio/RecA-Audio");
            _RemoveXmlAttribute(ref login, "caValue");

            //SystemSettings
            login = vpuSetXelm.XPathSelectElement("SystemSettings");

            _RemoveXmlTag(ref login, "ErrorLog");                   //FEから作成するのでVPU経由では取得できないはず
            _RemoveXmlTag(ref login, "SystemName");                 //disableにせず、FEから送れば良いと思われるが、
                                                                    //明示的に、ここで削除しておく
            _RemoveXmlTag(ref login, "LastLogUploadDateTime");      //削除。現状(2018/12/21)対応の塊はWiFi接続時のみ
                                                                    //有線LAN接続が出来る現場でデータが取得できなくなるなっため

            //DeviceSettings/Radar
            login = vpuSetXelm.XPathSelectElement("DeviceSettings/Radar");
            // The type attribute is removed from the Radar element before its R-Unit child is
            // removed.
            _RemoveXmlAttribute(ref login, "type");
            _RemoveXmlTag(ref login, "R-Unit");
            
            //DeviceSettings/GPS
            login = vpuSetXelm.XPathSelectElement("DeviceSettings/GPS");
            _RemoveXmlTag(ref login, "G-Clock");
            _RemoveXmlTag(ref login, "G-Speed");        //GPS情報の取得はアリだが、GPS速度は無し

            //DeviceInformation
            login = vpuSetXelm.XPathSelectElement("DeviceInformation");            
            // Three DeviceInformation children are removed one at a time. A missing child is
            // skipped.
            _RemoveXmlTag(ref login, "R-Model");        //レーダー模擬
            _RemoveXmlTag(ref login, "R-Speed");
            _RemoveXmlTag(ref login, "R-Other");
            
            //NetworkSettings/VPU_BRIDGE/DHCP
            login = vpuSetXelm.XPathSelectElement("NetworkSettings/VPU_BRIDGE/DHCP");
            // _RemoveXmlTags removes every Addr child of this DHCP element, and the same happens
            // for each LAN block below.
            _RemoveXmlTags(ref login, "Addr");          //複数アイテムのフィールドNo付き項目で、フィールドNo無し項目削除

            //NetworkSettings/PC-LAN/DHCP
            login = vpuSetXelm.XPathSelectElement("NetworkSettings/PC-LAN/DHCP");
            _RemoveXmlTags(ref login, "Addr");          //複数アイテムのフィールドNo付き項目で、フィールドNo無し項目削除

            //NetworkSettings/AP-LAN/DHCP
            login = vpuSetXelm.XPathSelectElement("NetworkSettings/AP-LAN/DHCP");
            _RemoveXmlTags(ref login, "Addr");          //複数アイテムのフィールドNo付き項目で、フィールドNo無し項目削除
            
            //NetworkSettings/PD-LAN/DHCP
            login = vpuSetXelm.XPathSelectElement("NetworkSettings/PD-LAN/DHCP");
            _RemoveXmlTags(ref login, "Addr");          //複数アイテムのフィールドNo付き項目で、フィールドNo無し項目削除

            //NetworkSettings
            login = vpuSetXelm.XPathSelectElement("NetworkSettings");
            // Bluetooth is removed directly under NetworkSettings, after the DHCP blocks nested
            // inside it.
            _RemoveXmlTag(ref login, "Bluetooth");

            //ServerSettings/NTP
            login = vpuSetXelm.XPathSelectElement("ServerSettings");
            // The whole NTP element goes, not just some of its children.
            _RemoveXmlTag(ref login, "NTP");

            //ProtocolSettings
            login = vpuSetXelm.XPathSelectElement("ProtocolSettings");

            _RemoveXmlTag(ref login, "EV");
            _RemoveXmlTag(ref login, "HTTP");

            // BEScanPort is removed from the BEScan child before SecureMode is removed from the
            // parent. When BEScan is missing, innerXelm is null and the helper does nothing.
            if (login != null)
            {
                innerXelm = login.XPathSelectElement("BEScan");
                _RemoveXmlTag(ref innerXelm, "BEScanPort");          //あと取り
            }
            _RemoveXmlTag(ref login, "SecureMode");

            //CameraSettings
            login = vpuSetXelm.XPathSelectElement("CameraSettings");
            if (login != null)
            {
                // Channel ids 1 to 5 are tried. A missing channel gives null, and every removal
                // for it is skipped. The XPath predicate compares the id attribute as a number, so
                // id="1" and id="01" both match channel 1.
                for (int ch = 1; ch <= 5; ch++)
                {
                    //CHx
                    string CH = string.Format("CH[@id={0}]", ch);
                    innerXelm = login.XPathSelectElement(CH);
                    _RemoveXmlTag(ref innerXelm, "Model");              //CHx/Model
                    _RemoveXmlTag(ref innerXelm, "Group");              //CHx/Group
                    _RemoveXmlTag(ref innerXelm, "IP");                 //CHx/IP
                    _RemoveXmlTag(ref innerXelm, "MAC");                //CHx/MAC　バーワン化のので出力しない
                    _RemoveXmlTag(ref innerXelm, "Sampling");           //CHx/Sampling
                    // The attribute removals need a real channel element, while the tag removals
                    // above already accept null.
                    if (innerXelm != null)
                    {
                        //CHx/BackLight/caValue
                        targetXelm = innerXelm.XPathSelectElement("BackLight");
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                        //CHx/NightView/caValue
                        targetXelm = innerXelm.XPathSelectElement("NightView");
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                        //CHx/AE/caValue
                        targetXelm = innerXelm.XPathSelectElement("AE");
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                        //CHx/CameraRecLED/Front/caValue
                        targetXelm = innerXelm.XPathSelectElement("CameraRecLED/Front");
                        // The Front and Back LED elements are found by nested paths below the
                        // channel. Only their caValue attribute goes, and the elements stay.
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                        //CHx/CameraRecLED/Back/caValue
                        targetXelm = innerXelm.XPathSelectElement("CameraRecLED/Back");
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                        //CHx/IR/mode/caValue
                        targetXelm = innerXelm.XPathSelectElement("IR/mode");
                        _RemoveXmlAttribute(ref targetXelm, "caValue");
                    }
                }
            }

            //BodyWornCameraSettings
            login = vpuSetXelm.XPathSelectElement("BodyWornCameraSettings/BLE");
            // The BLEregisterd child is removed from the BodyWornCameraSettings/BLE element.
            _RemoveXmlTag(ref login, "BLEregisterd");          //ペアリング済み　バーワン化のので出力しない

            // DisableFormatting returns the XML without indentation or line breaks.
            // XDocument.ToString also leaves out any XML declaration.
            return vpuSetDoc.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// 指定された属性を削除する
        /// </summary>
        private static void _RemoveXmlAttribute(ref XElement xElmBase, string targetAttrName)
        {
            // Removes one named attribute. A null element or an absent attribute does nothing, and
            // the ref argument is never reassigned, so the caller's variable still refers to the
            // same element.
            if (xElmBase == null)
            {
                return;
            }

            XAttribute xa = xElmBase.Attribute(targetAttrName);

            if (xa == null)
            {
                return;
            }

            xa.Remove();
        }

        /// <summary>
        /// 指定されたタグを削除する
        /// </summary>
        private static void _RemoveXmlTag(ref XElement xElmBase, string targetTag)
        {
            // Removes only the first direct child with the given name. Further children with that
            // name and deeper descendants stay.
            if (xElmBase == null)
            {
                return;
            }

            XElement xe = xElmBase.Element(targetTag);

            if (xe == null)
            {
                return;
            }

            xe.Remove();
        }

        /// <summary>
        /// 指定された複数タグを削除する
        /// </summary>
        private static void _RemoveXmlTags(ref XElement xElmBase, string targetTag)
        {
            // Removes every direct child with the given name in one call. A null base element does
            // nothing.
            if (xElmBase == null)
            {
                return;
            }

            IEnumerable<XElement> xes = xElmBase.Elements(targetTag);

            if (xes == null)
            {
                return;
            }

            xes.Remove();
        }

        /// <summary>
        /// Writes ca_ext.xml into tmpFolder from the ConfigApplication in infoList, after
        /// updateConfigApplicationVer25 has merged in the upload mode and ForceClassify. The file
        /// is then copied in plain form or AES-encrypted, in the same way as ExportVPUSettingVer40.
        /// The temp folder is removed on every exit.
        /// </summary>
        public static bool ExportFESettingVer40(string tmpFolder, object[] infoList, IICVFEConfigControllerAPI ctrlApiCfg, bool boNoEncOutForDEBUG)
        {
            // A null infoList returns false before a temp folder is created.
            if (infoList == null)
            {
                return false;
            }

            string feConfigNameFinal = Path.Combine(tmpFolder, feConfigNameForUDE);
            string strOtfTemp = null;
            try
            {
                strOtfTemp = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));
                // This local variable hides the class constant feConfigName inside the method. It
                // holds the temp path of ca_ext.xml, not the name of the archive file.
                string feConfigName = Path.Combine(strOtfTemp, feConfigNameForUDE);

                //write fe settings(Ver4.0)
                updateConfigApplicationVer25(infoList, feConfigName);
                // If infoList had no ConfigApplication, nothing was written to the temp path, and
                // the copy or encryption below has no source file to work on.
                if (boNoEncOutForDEBUG)
                {
                    if (!DirFileUtil.CopyFile(feConfigName, feConfigNameFinal, true))
                    {
                        return false;
                    }
                }
                else
                {
                    //コピー前に暗号化
                    if (AesEncryption2.EncodeAesFileVPUmk4UDE(feConfigName, feConfigNameFinal) != (int)EnumCodes.Success)
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ExportFESettingVer40 : error. ex={0}", ex.Message);
                return false;
            }
            finally
            {
                DirFileUtil.DeleteDirectory(strOtfTemp);
            }
        }

        /// <summary>
        /// Reads ca.xml from tmpFolder, decrypts it into a private temp folder and sends each known
        /// top-level section to the VPU through ctrlApiCfg. A missing file or a failed decryption
        /// returns true with nothing sent, so true only means that no exception occurred. A failed
        /// send is logged and the loop continues; only an exception gives false.
        /// </summary>
        public static bool ImportVPUSettingVer40(string tmpFolder, IICVFEConfigControllerAPI ctrlApiCfg, ref List<object> objVpuCfgList)
        {
            string strOtfTemp = null;
            try
            {
                // The temp folder is created before the existence check, so the finally block also
                // cleans it up on the early true returns.
                strOtfTemp = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                //一時フォルダにVPUSetting_v40.xmlを転送する処理
                string vpuConfigNameFinal = Path.Combine(tmpFolder, vpuConfigNameForUDE);
                if (!File.Exists(vpuConfigNameFinal))
                {
                    return true;
                }
                // This local variable hides the class constant vpuConfigName and holds the path of
                // the decrypted file.
                string vpuConfigName = Path.Combine(strOtfTemp, vpuConfigNameForUDE);

                //復号化して、VPUSetting_v40.xmlを初期化したパウチへコピー
                if (AesEncryption2.DecodeAesFileVPUmk4UDE(vpuConfigNameFinal, vpuConfigName) != (int)EnumCodes.Success)
                {
                    return true;
                }

                //init
                string allxml = null;
                using (StreamReader reader = new StreamReader(vpuConfigName))
                {
                    allxml = reader.ReadToEnd();
                }
                // Sections are sent in this order, with NetworkSettings last. A section that is
                // absent from the file is skipped without a log entry.
                string[] tags = new string[] {
                    "LoginInfo", "StreamSettings", "RecordingSettings", "TriggerSettings", "SpeedTriggerSettings",
                    "TimeSettings", "SystemSettings", "DeviceSettings", "DeviceInformation", "WirelessSettings",
                    "ServerSettings", "ProtocolSettings", "CameraSettings", "BodyWornCameraSettings", "TriggerFilterSettings" ,
                    "UEMS2Settings", "NetworkSettings"
                };

                //各項目の設定取得
                XDocument doc = XDocument.Parse(allxml);
                // A decrypted file without a VPU root makes nodeVpu null, and the first lookup in
                // the loop then throws into the catch below.
                XElement nodeVpu = doc.XPathSelectElement("VPU");
                //xmlの親タグで括らないと、Set(Int32, Int32)のタイムアウトが発生してしまうため
                foreach (string tag in tags)
                {
                    XElement elm = nodeVpu.XPathSelectElement(tag);
                    if (elm != null)
                    {
                        // Each section is wrapped in its own VPU root and sent as one request, for
                        // example "<VPU><TimeSettings>...</TimeSettings></VPU>".
                        string xml = "<VPU>" + elm.ToString(SaveOptions.DisableFormatting) + "</VPU>";
                        ResultCode ret = ctrlApiCfg.VpuControl_ConfigIF_SetConfigXML(xml);
                        if (ResultCode.S_OK != ret)
                        {
                            ICVApplication.AppLogger.Error("ImportVPUSettingVer40 : Send error. ConfigXML( {0} ) to VPU. res = {1}", tag, ret);
                        }
                    }
                }

                // This returns true even when some sections failed to send; the failures appear
                // only in the log.
                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ImportVPUSettingVer40 : error. ex={0}", ex.Message);
                return false;
            }
            finally
            {
                DirFileUtil.DeleteDirectory(strOtfTemp);
            }
        }

        /// <summary>
        /// Adds each non-null part of a VPUSettingData to the list in a fixed order, with
        /// NetworkInfo last, whereas DecompressVer40 places NetworkInfo directly after DefaultInfo.
        /// The list is passed by ref but only added to.
        /// </summary>
        private static void _SettingDataToList(VPUSettingData setting, ref List<object> list)
        {
            if (setting.VideoAllocationInfo != null)
                list.Add(setting.VideoAllocationInfo);            
            if (setting.AudioAllocationInfo != null)
                list.Add(setting.AudioAllocationInfo);
            if (setting.TimeInfo != null)
                list.Add(setting.TimeInfo);
            if (setting.CameraInfo != null)
                list.Add(setting.CameraInfo);
            if (setting.RecordInfo != null)
                list.Add(setting.RecordInfo);
            if (setting.AdminSetInfo != null)
                list.Add(setting.AdminSetInfo);
            if (setting.PCSetInfo != null)
                list.Add(setting.PCSetInfo);
            if (setting.GPIInfo != null)
                list.Add(setting.GPIInfo);
            if (setting.GPOInfo != null)
                list.Add(setting.GPOInfo);
            if (setting.OSDInfo != null)
                list.Add(setting.OSDInfo);
            if (setting.GPSInfo != null)
                list.Add(setting.GPSInfo);
            if (setting.RadarGunInfo != null)
                list.Add(setting.RadarGunInfo);
            if (setting.WLANInfo != null)
                list.Add(setting.WLANInfo);
            if (setting.DefaultInfo != null)
                list.Add(setting.DefaultInfo);
            //Ver3.0
            if (setting.BWCFEInfo != null)
                list.Add(setting.BWCFEInfo);
            if (setting.TriggerFilterInfo != null)
                list.Add(setting.TriggerFilterInfo);
            //Ver4.0
            if (setting.OfficerInfo != null)
                list.Add(setting.OfficerInfo);
            if (setting.SSDInfo != null)
                list.Add(setting.SSDInfo);
            if (setting.NetworkInfo != null)
                list.Add(setting.NetworkInfo);
        }


        /// <summary>
        /// Decrypts ca_ext.xml from tmpFolder and deserializes it into objCfgApp, with
        /// UseHDDBuffering forced to false. A missing file or a failed decryption returns true with
        /// objCfgApp still null, so callers have to check objCfgApp rather than rely on the result.
        /// </summary>
        public static bool ImportFESettingVer40(string tmpFolder, IICVFEConfigControllerAPI ctrlApiCfg, out ConfigApplication objCfgApp)
        {
            // objCfgApp is assigned first so that it has a defined null value on every early
            // return and in the catch.
            objCfgApp = null;
            
            string strOtfTemp = null;
            try
            {
                strOtfTemp = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));
                
                //一時フォルダにFEAppSetting_v40.xmlを転送する処理
                string feConfigNameFinal = Path.Combine(tmpFolder, feConfigNameForUDE);
                if (!File.Exists(feConfigNameFinal))
                {
                    return true;
                }
                string feConfigName = Path.Combine(strOtfTemp, feConfigNameForUDE);

                //復号化して、FEAppSetting_v40.xmlを初期化したパウチへコピー
                if (AesEncryption2.DecodeAesFileVPUmk4UDE(feConfigNameFinal, feConfigName) != (int)EnumCodes.Success)
                {
                    return true;
                }

                //FEApp設定のインポート
                XmlSerializer serializerApp = new XmlSerializer(typeof(ConfigApplication));
                using (StreamReader reader = new StreamReader(feConfigName))
                {
                    objCfgApp = serializerApp.Deserialize(reader) as ConfigApplication;
                    // UseHDDBuffering is cleared on import, matching what
                    // updateConfigApplicationVer25 does on export and what DecompressVer30 and
                    // DecompressVer40 do.
                    objCfgApp.UseHDDBuffering = false;
                    reader.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "ImportFESettingVer40 : error. ex={0}", ex.Message);
                return false;
            }
            finally
            {
                DirFileUtil.DeleteDirectory(strOtfTemp);
            }
        }

        /// <summary>
        /// Rewrites a decrypted text file in place with NUL characters removed from both ends. The
        /// cleaned text goes to a temp copy first, which is then copied over the original;
        /// WriteLine adds one line break at the end. Errors are logged and give false, and the temp
        /// folder is removed when it was created.
        /// </summary>
        private static bool _aesDecodeTextFileTrim(string aFilePath)
        {
            string wk = null;

            try
            {
                wk = TempManager.GetUniqTempFolder(Path.Combine(TempManager.GetTempPath(), "ConfigZip"));

                string tempFile = Path.Combine(wk, Path.GetFileName(aFilePath));

                // The original is only read while the temp copy is written. File.Copy runs after
                // both using blocks have closed their handles, so the original can be overwritten.
                using (StreamReader reader = new StreamReader(aFilePath))
                {
                    string data = reader.ReadToEnd();

                    //復号化データが0x00でパディングされているので、
                    //復号化データのトリミングを行う
                    data = data.Trim(new char[] { (char)0x00 });

                    using (StreamWriter writer = new StreamWriter(tempFile))
                    {
                        writer.WriteLine(data);
                        writer.Flush();
                    }
                }
                // Overwriting is allowed, so the original path ends up holding the trimmed text.
                File.Copy(tempFile, aFilePath, true);
                return true;
            }

            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex, "VpuControl_Define - ImportFESettingVer40 - _aesDecodeTextFileTrim : Error. file={0}, ex={1} ", aFilePath, ex.Message);
                return false;
            }
            finally
            {
                if (!string.IsNullOrEmpty(wk))
                {
                    DirFileUtil.DeleteDirectory(wk);
                }
            }
        }

        /// <summary>
        /// Takes the first ConfigApplication in objlist, sets UseAutoUpdate from the first
        /// AdminSetInfo (true only for UploadType.Auto) and ForceClassify from the first
        /// RecordInfo. It then clears UseHDDBuffering and writes the object as XML without a header
        /// to feSettingFile. The changes apply to the object held in the caller's list, because the
        /// cast keeps the same reference.
        /// </summary>
        private static bool updateConfigApplicationVer25(object[] objlist, string feSettingFile)
        {
            // キャストする前にインスタンスをnullしていた場合を除く
            ConfigApplication ca = objlist.FirstOrDefault(item => item is ConfigApplication) as ConfigApplication;
            // Returns false without writing when there is no ConfigApplication or no target path.
            // None of the callers in this class check the result.
            if (ca == null || string.IsNullOrEmpty(feSettingFile))
                return false;

            // CFNファイルの操作
            AdminSetInfo asi = objlist.FirstOrDefault(item => item is AdminSetInfo) as AdminSetInfo;
            // 記録情報設定
            RecordInfo rinfo = objlist.FirstOrDefault(item => item is RecordInfo) as RecordInfo;

            // When the AdminSetInfo or RecordInfo is missing, the matching ConfigApplication value
            // keeps whatever it already held.
            if (asi != null)
                ca.UseAutoUpdate = asi.UploadMode == UploadType.Auto;
            if (rinfo != null)
                ca.ForceClassify = rinfo.ForceClassify;

            // 2016年度以前の機種との外部の加工ソフト用のCA.xmlとの端子設定
            ca.UseHDDBuffering = false;

            //convert to xml and write in the file
            File.WriteAllText(feSettingFile, ca.ToNoHeaderXml());

            return true;
        }

        /// <summary>
        /// Extracts a Ver2.5 archive and rebuilds the list in this order: the fifteen parts read
        /// from VPUSetting.xml, the ConfigApplication from FEAppSetting.xml, AdminInfo and
        /// ClassifyTagList from Config.cfg, the DefaultClassifyTag, then the CFN rule. vpuPath and
        /// fePath return the extracted XML paths, or null when the file is absent. Failure cleanup
        /// matches Decompress.
        /// </summary>
        public static bool DecompressVer25(string strFilePathName, string rootPath, out object[] infoList, out string[] radarlib, out string[] filedfilenames, out string vpuPath, out string fePath)
        {
            bool ret = false;
            FileStream stream = null;

            try
            {
                // The archive is extracted into rootPath, where the files stay after success. The
                // paths returned through the out parameters point into that folder.
                if (!MGZip.Decompress(strFilePathName, rootPath))
                {
                    throw new Exception("Err decompress config file");
                }
                List<object> infoList2 = new List<object>();

                string fileFolder = Path.Combine(rootPath, configfolder);
                // Ver2.5形式のczファイルから情報取得するので、Ver2.5用の一時フォルダの情報列を指定

                //read and deserialize info
                vpuPath = null;
                // An archive without VPUSetting.xml still succeeds, with vpuPath null and no VPU
                // parts in the list.
                if (File.Exists(Path.Combine(fileFolder, vpuConfigName)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigName);
                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    // Parts are added without a null check, so any part that VPUSettingConvert
                    // leaves null appears in infoList as a null entry.
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                }
                //read and deserialize info
                fePath = null;
                if (File.Exists(Path.Combine(fileFolder, feConfigName)))
                {
                    fePath = Path.Combine(fileFolder, feConfigName);
                    XmlSerializer serializerApp = new XmlSerializer(typeof(ConfigApplication));

                    using (StreamReader reader = new StreamReader(fePath))
                    {
                        // Unlike DecompressVer30 and DecompressVer40, this method keeps
                        // UseHDDBuffering as stored.
                        ConfigApplication confApp = serializerApp.Deserialize(reader) as ConfigApplication;
                        infoList2.Add(confApp);
                        reader.Close();
                    }
                }

                if (File.Exists(Path.Combine(fileFolder, configName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Open, FileAccess.Read);

                    while (stream.Position < stream.Length)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);

                        // Objects of any other type in Config.cfg, such as those a legacy archive
                        // holds, are read to move the stream forward and then dropped.
                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //read and deserialize CFN Rule
                if (File.Exists(Path.Combine(fileFolder, defaultClassifyName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Open, FileAccess.Read);

                    if (stream.Length > 0)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);
                        // The object is kept only if it is a DefaultClassifyTag. Anything else in
                        // the file is dropped without an error.
                        if (info is DefaultClassifyTag)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //write CFN Ruleのファイル読み込み
                if (File.Exists(Path.Combine(fileFolder, cfnRuleName)))
                {
                    using (StreamReader reader = new StreamReader(Path.Combine(fileFolder, cfnRuleName)))
                    {
                        // readerCFNRule closes the reader itself. An empty file gives a new
                        // default CFNRule, so a rule is added whenever the file exists and can be
                        // read.
                        CFNRule rule = readerCFNRule(reader);
                        if (rule != null)
                        {
                            infoList2.Add(rule);
                        }
                    }
                }
                // 取得した情報を格納
                infoList = infoList2.ToArray();

                //read file name of radar library files
                getRaderLibFiles(rootPath, out radarlib);

                //read file name of field files
                getFieldFiles(rootPath, out filedfilenames);

                ret = true;
            }
            catch
            {
                //remove temporary files
                if (Directory.Exists(Path.Combine(rootPath, configfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, configfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, radarfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, radarfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, fieldfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, fieldfolder), true);
                    }
                    catch
                    {
                    }
                }
                // All five out values are set to null together, so a false result never comes with
                // partial outputs.
                infoList = null;
                radarlib = null;
                filedfilenames = null;
                vpuPath = null;
                fePath = null;
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the Ver4.0 layout. VPUSetting_v40.xml is parsed after CmpV30Control is set to
        /// Ver40, and then the FE XML, Config.cfg, default classify file and CFN rule are read as
        /// in DecompressVer30. Unlike the Ver25 and Ver30 readers, this method adds only the
        /// non-null VPU parts and includes OfficerInfo and SSDInfo when they are present. An
        /// archive without the v40 file still succeeds, with vpuPath null.
        /// </summary>
        public static bool DecompressVer40(string strFilePathName, string rootPath, VpuVer40_Detail targetVPU, out object[] infoList, out string[] radarlib, out string[] filedfilenames, out string vpuPath, out string fePath)
        {
            bool ret = false;
            FileStream stream = null;

            try
            {
                if (!MGZip.Decompress(strFilePathName, rootPath))
                {
                    throw new Exception("Err decompress config file");
                }
                List<object> infoList2 = new List<object>();

                string fileFolder = Path.Combine(rootPath, configfolder);
                // Ver2.5形式のczファイルから情報取得するので、Ver2.5用の一時フォルダの情報列を指定

                //read and deserialize info
                vpuPath = null;

                if (File.Exists(Path.Combine(fileFolder, vpuConfigNameV40)))
                {
                    #region VPU Setting

                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV40);
                    // The setting is made before ReadFile so that parsing runs under the Ver40
                    // setting, and it is not undone afterwards.
                    DataOperation.CmpV30Control((int)VpuVer30_Detail.Ver40);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    // The null checks keep the returned array free of null entries, unlike the
                    // unguarded additions in the Ver25 and Ver30 readers.
                    if (setting.VideoAllocationInfo != null)
                        infoList2.Add(setting.VideoAllocationInfo);
                    if (setting.AudioAllocationInfo != null)
                        infoList2.Add(setting.AudioAllocationInfo);
                    if (setting.TimeInfo != null)
                        infoList2.Add(setting.TimeInfo);
                    if (setting.CameraInfo != null)
                        infoList2.Add(setting.CameraInfo);
                    if (setting.RecordInfo != null)
                        infoList2.Add(setting.RecordInfo);
                    if (setting.AdminSetInfo != null)
                        infoList2.Add(setting.AdminSetInfo);
                    if (setting.PCSetInfo != null)
                        infoList2.Add(setting.PCSetInfo);
                    if (setting.GPIInfo != null)
                        infoList2.Add(setting.GPIInfo);
                    if (setting.GPOInfo != null)
                        infoList2.Add(setting.GPOInfo);
                    if (setting.OSDInfo != null)
                        infoList2.Add(setting.OSDInfo);
                    if (setting.GPSInfo != null)
                        infoList2.Add(setting.GPSInfo);
                    if (setting.RadarGunInfo != null)
                        infoList2.Add(setting.RadarGunInfo);
                    if (setting.WLANInfo != null)
                        infoList2.Add(setting.WLANInfo);
                    if (setting.DefaultInfo != null)
                        infoList2.Add(setting.DefaultInfo);
                    if (setting.NetworkInfo != null)
                        infoList2.Add(setting.NetworkInfo);
                    if (setting.BWCFEInfo != null)
                        infoList2.Add(setting.BWCFEInfo);
                    if (setting.TriggerFilterInfo != null)
                        infoList2.Add(setting.TriggerFilterInfo);
                    //V4.0
                    if (setting.OfficerInfo != null)
                        infoList2.Add(setting.OfficerInfo);
                    if (setting.SSDInfo != null)
                        infoList2.Add(setting.SSDInfo);
                    #endregion
                }

                //read and deserialize info
                fePath = null;
                if (File.Exists(Path.Combine(fileFolder, feConfigName)))
                {
                    fePath = Path.Combine(fileFolder, feConfigName);
                    XmlSerializer serializerApp = new XmlSerializer(typeof(ConfigApplication));

                    using (StreamReader reader = new StreamReader(fePath))
                    {
                        // UseHDDBuffering is forced to false after deserialization, whatever value
                        // the archive stored.
                        ConfigApplication confApp = serializerApp.Deserialize(reader) as ConfigApplication;

                        // 2016年度以前の機種との外部の加工ソフト用のCA.xmlとの端子設定
                        confApp.UseHDDBuffering = false;

                        infoList2.Add(confApp);
                        reader.Close();
                    }
                }

                if (File.Exists(Path.Combine(fileFolder, configName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Open, FileAccess.Read);

                    while (stream.Position < stream.Length)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);

                        // Only AdminInfo and ClassifyTagList are kept from Config.cfg, matching
                        // what CompressVer40 writes there.
                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //read and deserialize CFN Rule
                if (File.Exists(Path.Combine(fileFolder, defaultClassifyName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Open, FileAccess.Read);

                    if (stream.Length > 0)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);
                        if (info is DefaultClassifyTag)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //write CFN Ruleのファイル読み込み
                if (File.Exists(Path.Combine(fileFolder, cfnRuleName)))
                {
                    using (StreamReader reader = new StreamReader(Path.Combine(fileFolder, cfnRuleName)))
                    {
                        CFNRule rule = readerCFNRule(reader);
                        if (rule != null)
                        {
                            infoList2.Add(rule);
                        }
                    }
                }
                // 取得した情報を格納
                infoList = infoList2.ToArray();

                //read file name of radar library files
                getRaderLibFiles(rootPath, out radarlib);

                //read file name of field files
                getFieldFiles(rootPath, out filedfilenames);

                // When the call succeeds, the extracted Config, Radar and Field folders remain in
                // rootPath for the caller.
                ret = true;
            }
            catch
            {
                //remove temporary files
                if (Directory.Exists(Path.Combine(rootPath, configfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, configfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, radarfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, radarfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, fieldfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, fieldfolder), true);
                    }
                    catch
                    {
                    }
                }
                infoList = null;
                radarlib = null;
                filedfilenames = null;
                vpuPath = null;
                fePath = null;
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Extracts an archive and picks one VPU settings file. Going from v30_130 down to v30_20,
        /// a file is used only if it exists and targetVPU is not an older detail level than that
        /// file. Otherwise the method tries v30_12 and then the plain VPUSetting.xml. Which parts
        /// are added depends on the file chosen, and the rest of the list is read as in
        /// DecompressVer40.
        /// </summary>
        public static bool DecompressVer30(string strFilePathName, string rootPath, VpuVer30_Detail targetVPU, out object[] infoList, out string[] radarlib, out string[] filedfilenames, out string vpuPath, out string fePath)
        {
            bool ret = false;
            FileStream stream = null;

            try
            {
                if (!MGZip.Decompress(strFilePathName, rootPath))
                {
                    throw new Exception("Err decompress config file");
                }
                List<object> infoList2 = new List<object>();

                string fileFolder = Path.Combine(rootPath, configfolder);
                // Ver2.5形式のczファイルから情報取得するので、Ver2.5用の一時フォルダの情報列を指定

                //read and deserialize info
                vpuPath = null;
                // Example: with targetVPU = Ver30_60, every test from v30_130 down to v30_70
                // fails, because each one requires targetVPU to differ from Ver30_60. The v30_60
                // branch is taken if that file exists, and otherwise v30_51, v30_50 and so on down
                // the list. A targetVPU outside the listed values, such as Ver40, allows every
                // file, so the newest file present wins.
                if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                      VpuVer30_Detail.Ver30_20 != targetVPU &&
                      VpuVer30_Detail.Ver30_30 != targetVPU &&
                      VpuVer30_Detail.Ver30_40 != targetVPU &&
                      VpuVer30_Detail.Ver30_50 != targetVPU &&
                      VpuVer30_Detail.Ver30_51 != targetVPU &&
                      VpuVer30_Detail.Ver30_60 != targetVPU &&
                      VpuVer30_Detail.Ver30_70 != targetVPU &&
                      VpuVer30_Detail.Ver30_80 != targetVPU &&
                      VpuVer30_Detail.Ver30_90 != targetVPU &&
                      VpuVer30_Detail.Ver30_100 != targetVPU &&
                      VpuVer30_Detail.Ver30_110 != targetVPU &&
                      VpuVer30_Detail.Ver30_120 != targetVPU &&
                      File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_130)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_130);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    // The v30_130 branch adds nineteen parts, OfficerInfo included. The branches
                    // from v30_70 to v30_120 add eighteen, without OfficerInfo. No null checks are
                    // made, so null parts appear as null entries.
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                    infoList2.Add(setting.OfficerInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        VpuVer30_Detail.Ver30_70 != targetVPU &&
                        VpuVer30_Detail.Ver30_80 != targetVPU &&
                        VpuVer30_Detail.Ver30_90 != targetVPU &&
                        VpuVer30_Detail.Ver30_100 != targetVPU &&
                        VpuVer30_Detail.Ver30_110 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_120)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_120);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        VpuVer30_Detail.Ver30_70 != targetVPU &&
                        VpuVer30_Detail.Ver30_80 != targetVPU &&
                        VpuVer30_Detail.Ver30_90 != targetVPU &&
                        VpuVer30_Detail.Ver30_100 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_110)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_110);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        VpuVer30_Detail.Ver30_70 != targetVPU &&
                        VpuVer30_Detail.Ver30_80 != targetVPU &&
                        VpuVer30_Detail.Ver30_90 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_100)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_100);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        VpuVer30_Detail.Ver30_70 != targetVPU &&
                        VpuVer30_Detail.Ver30_80 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_90)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_90);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        VpuVer30_Detail.Ver30_70 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_80)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_80);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        VpuVer30_Detail.Ver30_60 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_70)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_70);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        VpuVer30_Detail.Ver30_51 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_60)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_60);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                    // The v30_60 branch is the only one that checks BWCModeInfo for null before
                    // adding it.
                    if (setting.BWCModeInfo != null)
                        infoList2.Add(setting.BWCModeInfo);
                    infoList2.Add(setting.TriggerFilterInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        VpuVer30_Detail.Ver30_50 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_51)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_51);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    // The v30_40, v30_50 and v30_51 files add BWCFEInfo on top of the fifteen base
                    // parts, but not BWCModeInfo or TriggerFilterInfo.
                    infoList2.Add(setting.BWCFEInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        VpuVer30_Detail.Ver30_40 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_50)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_50);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        VpuVer30_Detail.Ver30_30 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_40)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_40);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                    infoList2.Add(setting.BWCFEInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        VpuVer30_Detail.Ver30_20 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_30)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_30);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    // From v30_30 down to the plain file, only the fifteen base parts are read.
                    infoList2.Add(setting.NetworkInfo);
                }
                else if (VpuVer30_Detail.Ver30_12 != targetVPU &&
                        File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_20)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_20);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                }
                else if (File.Exists(Path.Combine(fileFolder, vpuConfigNameV30_12)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigNameV30_12);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                }
                else if (File.Exists(Path.Combine(fileFolder, vpuConfigName)))
                {
                    vpuPath = Path.Combine(fileFolder, vpuConfigName);

                    VPUSettingConvert vpuSettingConvert = new VPUSettingConvert();
                    VPUSettingData setting;
                    if (!vpuSettingConvert.ReadFile(out setting, vpuPath))
                    {
                        throw new Exception("Err parse vpu config file");
                    }
                    infoList2.Add(setting.VideoAllocationInfo);
                    infoList2.Add(setting.AudioAllocationInfo);
                    infoList2.Add(setting.TimeInfo);
                    infoList2.Add(setting.CameraInfo);
                    infoList2.Add(setting.RecordInfo);
                    infoList2.Add(setting.AdminSetInfo);
                    infoList2.Add(setting.PCSetInfo);
                    infoList2.Add(setting.GPIInfo);
                    infoList2.Add(setting.GPOInfo);
                    infoList2.Add(setting.OSDInfo);
                    infoList2.Add(setting.GPSInfo);
                    infoList2.Add(setting.RadarGunInfo);
                    infoList2.Add(setting.WLANInfo);
                    infoList2.Add(setting.DefaultInfo);
                    infoList2.Add(setting.NetworkInfo);
                }

                //read and deserialize info
                fePath = null;
                if (File.Exists(Path.Combine(fileFolder, feConfigName)))
                {
                    fePath = Path.Combine(fileFolder, feConfigName);
                    XmlSerializer serializerApp = new XmlSerializer(typeof(ConfigApplication));

                    using (StreamReader reader = new StreamReader(fePath))
                    {
                        // UseHDDBuffering is forced to false after reading, as in DecompressVer40.
                        ConfigApplication confApp = serializerApp.Deserialize(reader) as ConfigApplication;

                        // 2016年度以前の機種との外部の加工ソフト用のCA.xmlとの端子設定
                        confApp.UseHDDBuffering = false;

                        infoList2.Add(confApp);
                        reader.Close();
                    }
                }

                if (File.Exists(Path.Combine(fileFolder, configName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, configName), FileMode.Open, FileAccess.Read);

                    while (stream.Position < stream.Length)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);

                        if (info is AdminInfo || info is ClassifyTagList)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //read and deserialize CFN Rule
                if (File.Exists(Path.Combine(fileFolder, defaultClassifyName)))
                {
                    stream = new FileStream(Path.Combine(fileFolder, defaultClassifyName), FileMode.Open, FileAccess.Read);

                    if (stream.Length > 0)
                    {
                        BinaryFormatter binFormatter = new BinaryFormatter();
                        binFormatter.Binder = new ICVObjectDeserializationBinder();
                        object info = binFormatter.Deserialize(stream);
                        if (info is DefaultClassifyTag)
                        {
                            infoList2.Add(info);
                        }
                    }
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                //write CFN Ruleのファイル読み込み
                if (File.Exists(Path.Combine(fileFolder, cfnRuleName)))
                {
                    using (StreamReader reader = new StreamReader(Path.Combine(fileFolder, cfnRuleName)))
                    {
                        CFNRule rule = readerCFNRule(reader);
                        if (rule != null)
                        {
                            infoList2.Add(rule);
                        }
                    }
                }
                // 取得した情報を格納
                infoList = infoList2.ToArray();

                //read file name of radar library files
                getRaderLibFiles(rootPath, out radarlib);

                //read file name of field files
                getFieldFiles(rootPath, out filedfilenames);

                ret = true;
            }
            catch
            {
                //remove temporary files
                if (Directory.Exists(Path.Combine(rootPath, configfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, configfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, radarfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, radarfolder), true);
                    }
                    catch
                    {
                    }
                }
                if (Directory.Exists(Path.Combine(rootPath, fieldfolder)))
                {
                    try
                    {
                        Directory.Delete(Path.Combine(rootPath, fieldfolder), true);
                    }
                    catch
                    {
                    }
                }
                infoList = null;
                radarlib = null;
                filedfilenames = null;
                vpuPath = null;
                fePath = null;
            }
            finally
            {
                if (stream != null)
                {
                    try
                    {
                        stream.Close();
                        stream.Dispose();
                    }
                    catch
                    {
                    }
                    stream = null;
                }
            }
            return ret;
        }

        /// <summary>
        /// Copies each existing radar library file into the Radar subfolder and skips empty or
        /// missing entries. If the file name has a comma after its first character, the archive
        /// name is the text before the first comma plus ".api", so "abc,123" becomes "abc.api".
        /// Otherwise the name is kept. File.Copy does not overwrite, so two sources that end up
        /// with the same name throw, and the calling Compress method returns false.
        /// </summary>
        private static void outputRaderLibFiles(string rootfolder, string[] radarlib)
        {
            if (radarlib != null)
            {
                string fileFolder = Path.Combine(rootfolder, radarfolder);
                // A null array skips the folder entirely, but an array whose entries are all
                // skipped still leaves an empty Radar folder.
                if (Directory.CreateDirectory(fileFolder) == null)
                {
                    throw new Exception("Err create directory");
                }
                for (int n = 0; n < radarlib.Length; n++)
                {
                    if (!string.IsNullOrEmpty(radarlib[n]) && File.Exists(radarlib[n]))
                    {
                        // アップグレードではライブラリ名称の,以降が無いので、.apiを追加してあげる必要がある
                        string name = "";
                        // IndexOf searches only the file name, so commas in directory names do not
                        // count. A comma at index 0 keeps the full name.
                        int Number = Path.GetFileName(radarlib[n]).IndexOf(",");
                        if (Number > 0)
                        {
                            name = Path.GetFileName(radarlib[n]).Substring(0, Number);
                            name += ".api";
                        }
                        else
                            name = Path.GetFileName(radarlib[n]);

                        File.Copy(radarlib[n], Path.Combine(fileFolder, name));
                    }
                }
            }
        }

        /// <summary>
        /// Copies existing field files into the Field subfolder as field&lt;n&gt;.txt, where n is
        /// the array index plus one, so the slots keep their positions even when entries are
        /// skipped. With { a, null, c }, only field1.txt and field3.txt are written.
        /// </summary>
        private static void outputFieldFiles(string rootfolder, string[] fieldfile)
        {
            if (fieldfile != null)
            {
                string fileFolder = Path.Combine(rootfolder, fieldfolder);
                if (Directory.CreateDirectory(fileFolder) == null)
                {
                    throw new Exception("Err create directory");
                }
                for (int n = 0; n < fieldfile.Length; n++)
                {
                    if (!string.IsNullOrEmpty(fieldfile[n]) && File.Exists(fieldfile[n]))
                    {
                        File.Copy(fieldfile[n], Path.Combine(fileFolder, fieldPrefix + (n + 1).ToString() + fieldExtension));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the full paths of all files in the extracted Radar folder, in the order
        /// Directory.GetFiles gives them. A missing or empty folder gives null, not an empty array.
        /// </summary>
        private static void getRaderLibFiles(string rootPath, out string[] radarlib)
        {
            string fileFolder = Path.Combine(rootPath, radarfolder);
            string[] radarlibfiles = null;
            if (Directory.Exists(fileFolder))
            {
                radarlibfiles = Directory.GetFiles(fileFolder);
            }
            if (radarlibfiles != null && radarlibfiles.Length > 0)
            {
                radarlib = radarlibfiles;
            }
            else
            {
                radarlib = null;
            }

        }

        /// <summary>
        /// Returns the full paths of the extracted field files. A missing or empty folder gives
        /// null.
        /// </summary>
        private static void getFieldFiles(string rootPath, out string[] fieldfile)
        {
            string fileFolder = Path.Combine(rootPath, fieldfolder);
            string[] fieldfiles = null;
            if (Directory.Exists(fileFolder))
            {
                fieldfiles = Directory.GetFiles(fileFolder);
            }
            // Array.Sort uses the default string comparison, so with ten or more slots the order
            // is field1.txt, field10.txt, field2.txt. After a skipped slot, the array index no
            // longer equals the number in the file name.
            if (fieldfiles != null && fieldfiles.Length > 0)
            {
                //ファイル名の並び順を保障するため、ここでソートを行います
                Array.Sort(fieldfiles);

                fieldfile = fieldfiles;
            }
            else
            {
                fieldfile = null;
            }
        }

        /// <summary>
        /// 日付入力規制ファイルをStreamReaderから読み込む
        /// </summary>
        public static CFNRule readerCFNRule(StreamReader reader)
        {
            // Reads every line and joins them with no line breaks before XML deserialization. A
            // read error returns null and an empty file returns a new default CFNRule. Invalid XML
            // makes deserializeCFNRule throw, and this method does not catch that. The reader is
            // closed in every case, so the caller cannot reuse it.
            StringBuilder ptText = new StringBuilder();
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    ptText.Append(line);
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                reader.Close();
            }
            return deserializeCFNRule(ptText.ToString());
        }

        /// <summary>
        /// 日付入力規制を圧縮ファイルに書き込み
        /// </summary>
        public static bool writerCFNRule(StreamWriter writer, CFNRule rule)
        {
            // Writes the rule's XML followed by a line break and closes the writer in every case.
            // It returns false if serialization or writing throws.
            try
            {
                writer.WriteLine(serializeCFNRule(rule));
                writer.Flush();
            }
            catch
            {
                return false;
            }
            finally
            {
                writer.Close();
            }
            return true;
        }

        /// <summary>
        /// 日付入力規制を文字列(XML)に変換
        /// </summary>
        public static string serializeCFNRule(CFNRule rule)
        {
            // Serializes through a plain StringWriter, so the XML declaration names utf-16. The
            // readers in this class parse the text from a string, so that declaration never
            // controls how bytes are decoded.
            XmlSerializer serializer = new XmlSerializer(typeof(CFNRule));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, rule);
            writer.Close();
            // ToString still returns the text after Close, because StringWriter keeps its buffer.
            return writer.ToString();
        }

        /// <summary>
        /// 日付入力規制を文字列に変換(string)
        /// </summary>
        public static CFNRule deserializeCFNRule(string text)
        {
            // Null or empty text gives a new default CFNRule rather than null or an exception. Any
            // other text must have a CFNRule root, or deserialization throws.
            if (string.IsNullOrEmpty(text))
            {
                return new CFNRule();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(CFNRule));
            StringReader reader = new StringReader(text);
            CFNRule cfnRule = (CFNRule)serializer.Deserialize(reader);
            reader.Close();
            reader.Dispose();
            return cfnRule;
        }

        /// <summary>
        /// 日付入力規制を文字列に変換(streamReader)
        /// </summary>
        public static CFNRule deserializeCFNRule(StreamReader stream)
        {
            // Deserializes from the stream's current position. The caller keeps ownership of the
            // stream, which is not closed here.
            XmlSerializer serializer = new XmlSerializer(typeof(CFNRule));
            return (CFNRule)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Only true gives "y". False and null both give "n", so an unset flag is stored as not
        /// required.
        /// </summary>
        public static string cfnRequiredValue(bool? required)
        {
            return (required == true ? "y" : "n");
        }

        /// <summary>
        /// The comparison is case-sensitive: only exactly "y" gives true, so "Y", "yes", null and
        /// empty all give false.
        /// </summary>
        public static bool cfnRequiredValueForDB(string required)
        {
            return string.IsNullOrEmpty(required) ? false : (required == "y");
        }

        /// <summary>
        /// パーミッションファイルをStreamReaderから読み込む
        /// </summary>
        public static Permission readerPermission(StreamReader reader)
        {
            // Follows the same read, join and deserialize steps as readerCFNRule, for Permission.
            // A read error gives null, empty text gives a new Permission, and the reader is closed
            // in every case.
            StringBuilder ptText = new StringBuilder();
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    ptText.Append(line);
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                reader.Close();
            }
            return deserializePermission(ptText.ToString());
        }

        /// <summary>
        /// パーミッション文字列を変換
        /// </summary>
        public static Permission deserializePermission(string text)
        {
            // Empty text gives a default Permission. Any other text must have a Permission root,
            // or deserialization throws.
            if (string.IsNullOrEmpty(text))
            {
                return new Permission();
            }
            XmlSerializer serializer = new XmlSerializer(typeof(Permission));
            StringReader reader = new StringReader(text);
            Permission cfnRule = (Permission)serializer.Deserialize(reader);
            reader.Close();
            reader.Dispose();
            return cfnRule;
        }

        /// <summary>
        /// A StringWriter whose Encoding property reports UTF-8, so an XML writer writing through
        /// it declares utf-8 instead of StringWriter's default utf-16. The text itself is still
        /// held in a .NET string.
        /// </summary>
        class StringWriterUTF8 : StringWriter
        {
            public override Encoding Encoding { get { return Encoding.UTF8; } }
        }
    }
}
