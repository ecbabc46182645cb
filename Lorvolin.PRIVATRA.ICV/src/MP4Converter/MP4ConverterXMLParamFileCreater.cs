/*
 * Builds the TranscodeInfo parameter file for the MP4 converter, with one pair of overloads per
 * source format: MK2, MK3, MK4, BWC and BWC 4.0. Each method fills in FileType, the source and
 * destination paths, and the Video and Audio blocks from the caller's channel or file lists. It
 * then serializes the object through ObjectToXMLFile to TranscodeInfo.xml in the given working
 * directory. The shorter overload of each pair passes empty start and end times to the longer one.
 * Because the file name is fixed, a second call with the same directory overwrites the earlier
 * file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;

using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.MP4Converter
{
    public static class MP4ConverterXMLParamFileCreater
    {
        // MP4フォーマット変換情報ファイル名
        private static readonly string ICV_TRANSCODE_PRM_FILE_Prefix = "TranscodeInfo";
        private static readonly string ICV_TRANSCODE_PRM_FILE_Suffix = ".xml";

        /// <summary>
        /// MK2フォーマット変換情報XMLファイルを作成します
        /// </summary>
        /// <param name="tmpDirPath">作業ディレクトリパス</param>
        /// <param name="outFilePathName">変換先ファイルパス名</param>
        /// <param name="avFilePath">変換対象AVデータ格納パス</param>
        /// <param name="vCH">変換対象ビデオチャンネル(NULL=音声のみ)</param>
        /// <param name="aCHs">変換対象オーディオチャンネルリスト</param>
        /// <param name="xmlFilePathName">作成したXMLファイルパス名</param>
        /// <returns>true:XMLファイルを作成成功 false:XMLファイルを作成失敗</returns>
        public static bool CreateTranscodeInfoXML_MK2(string tmpDirPath, string outFilePathName, string avFilePath, MP4ConvertVideoCH? vCH, List<MP4ConvertAudioCH> aCHs, out string xmlFilePathName)
        {
            return CreateTranscodeInfoXML_MK2(tmpDirPath, outFilePathName, avFilePath, vCH, aCHs, string.Empty, string.Empty, out xmlFilePathName);
        }

        /// <summary>
        /// MK2フォーマット変換情報XMLファイルを作成します
        /// </summary>
        /// <param name="tmpDirPath">作業ディレクトリパス</param>
        /// <param name="outFilePathName">変換先ファイルパス名</param>
        /// <param name="avFilePath">変換対象AVデータ格納パス</param>
        /// <param name="vCH">変換対象ビデオチャンネル(NULL=音声のみ)</param>
        /// <param name="aCHs">変換対象オーディオチャンネルリスト</param>
        /// <param name="sTime">変換開始位置</param>
        /// <param name="eTime">変換終了位置</param>
        /// <param name="xmlFilePathName">作成したXMLファイルパス名</param>
        /// <returns>true:XMLファイルを作成成功 false:XMLファイルを作成失敗</returns>
        public static bool CreateTranscodeInfoXML_MK2(string tmpDirPath, string outFilePathName, string avFilePath, MP4ConvertVideoCH? vCH, List<MP4ConvertAudioCH> aCHs, string sTime, string eTime, out string xmlFilePathName)
        {
            // MK2 input is a single file, so SourceFilePath is set and SourceFolderPath stays
            // null. TranscodeMode is also left null here, so no TranscodeMode element is written.
            TranscodeInfo reqInfo = new TranscodeInfo();
            
            // MK2のクリッピングは別フォーマットに対応 
            reqInfo.Clipping = null;

            // MK2ファイルタイプ
            reqInfo.FileType = FileType.MK2;

            // ソースファイルパス
            reqInfo.SourceFilePath = avFilePath;

            // 出力ファイルパス
            reqInfo.DestinationFilePath = outFilePathName;

            // ビデオ情報追加
            if (vCH != null)
            {
                reqInfo.Video = new Video();
                // Only Sub maps to Ch2, and Main maps to Ch1. A null vCH leaves Video null, giving
                // a file with no Video element, which the parameter comment describes as audio
                // only.
                reqInfo.Video.ChannelNo = (vCH == MP4ConvertVideoCH.Sub) ? VideoChannelNo.Ch2 : VideoChannelNo.Ch1;
            }

            // オーディオ情報追加
            if (aCHs != null && aCHs.Count > 0)
            {
                // Audio is created only for a non-empty list. A null or empty aCHs leaves the
                // Audio element out of the file.
                reqInfo.Audio = new Audio();
                reqInfo.Audio.OutputChannelList = new List<int>();

                foreach (MP4ConvertAudioCH ch in aCHs)
                {
                    // Channels are written by enum value, so a list of Ch1 and Ch4 yields
                    // OutputChannel 0 and 3. Mode is never set on this path and serializes as
                    // Direct.
                    reqInfo.Audio.OutputChannelList.Add((int)ch);
                }
            }

            // 変換情報XMLファイル名を作成
            string xmlFileName = string.Format("{0}{1}", ICV_TRANSCODE_PRM_FILE_Prefix, ICV_TRANSCODE_PRM_FILE_Suffix);

            // 変換情報XMLファイルパス名を作成
            xmlFilePathName = Path.Combine(tmpDirPath, xmlFileName);

            // クラス情報をXMLファイルに変換
            return ObjectToXMLFile<TranscodeInfo>(reqInfo, xmlFilePathName);
        }

        public static bool CreateTranscodeInfoXML_MK3(string tmpDirPath, string outFilePathName, string av3EventPath, List<string> vCHFileList, List<List<string>> aCHFileList, out string xmlFilePathName)
        {
            return CreateTranscodeInfoXML_MK3(tmpDirPath, outFilePathName, av3EventPath, vCHFileList, aCHFileList, string.Empty, string.Empty, out xmlFilePathName);
        }

        public static bool CreateTranscodeInfoXML_MK3(string tmpDirPath, string outFilePathName, string av3EventPath, List<string> vCHFileList, List<List<string>> aCHFileList, string sTime, string eTime, out string xmlFilePathName)
        {
            // MK3 names a source folder rather than a file. The lists supply file names, and
            // TranscodeMode stays null, so that element is omitted.
            TranscodeInfo reqInfo = new TranscodeInfo();

            // MK3のクリッピングは別フォーマットに対応 
            reqInfo.Clipping = null;

            // MK3ファイルタイプ
            reqInfo.FileType = FileType.MK3;

            // ソースファイルディレクトリパス
            reqInfo.SourceFolderPath = av3EventPath;

            // 出力ファイルパス
            reqInfo.DestinationFilePath = outFilePathName;

            // ビデオ情報追加
            if (vCHFileList != null && vCHFileList.Count > 0)
            {
                reqInfo.Video = new Video();

                // ビデオチャンネル情報を格納
                reqInfo.Video.FileNameList = new List<string>();
                // AddRange copies the caller's names into a new list, so later changes to
                // vCHFileList do not alter the object being serialized.
                reqInfo.Video.FileNameList.AddRange(vCHFileList);
            }

            // オーディオ情報追加
            if (aCHFileList != null && aCHFileList.Count > 0)
            {
                reqInfo.Audio = new Audio();
                
                // オーディオ入力情報を格納
                reqInfo.Audio.StreamFileList = new List<StreamFile>();
                foreach( List<string> fileList in aCHFileList)
                {
                    // Each inner list becomes one StreamFile group. An empty inner list still
                    // produces an empty StreamFile element.
                    StreamFile streamFile = new StreamFile();
                    streamFile.FileNameList = new List<string>();
                    streamFile.FileNameList.AddRange(fileList);
                    reqInfo.Audio.StreamFileList.Add(streamFile);
                }
            }

            // 変換情報XMLファイル名を作成
            string xmlFileName = string.Format("{0}{1}", ICV_TRANSCODE_PRM_FILE_Prefix, ICV_TRANSCODE_PRM_FILE_Suffix);

            // 変換情報XMLファイルパス名を作成
            xmlFilePathName = Path.Combine(tmpDirPath, xmlFileName);


            // クラス情報をXMLファイルに変換
            return ObjectToXMLFile<TranscodeInfo>(reqInfo, xmlFilePathName);
        }


        public static bool CreateTranscodeInfoXML_MK4(string tmpDirPath, string outFilePathName, string av3EventPath, List<string> vCHFileList, List<List<string>> aCHFileList, out string xmlFilePathName)
        {
            return CreateTranscodeInfoXML_MK4(tmpDirPath, outFilePathName, av3EventPath, vCHFileList, aCHFileList, string.Empty, string.Empty, out xmlFilePathName);
        }

        public static bool CreateTranscodeInfoXML_MK4(string tmpDirPath, string outFilePathName, string av3EventPath, List<string> vCHFileList, List<List<string>> aCHFileList, string sTime, string eTime, out string xmlFilePathName)
        {
            // MK4 is written as FileType VPU40. Unlike MK2 and MK3, it always sets TranscodeMode,
            // chosen from which of the two lists are non-empty.
            TranscodeInfo reqInfo = new TranscodeInfo();

            // MK4のクリッピングは別フォーマットに対応 
            reqInfo.Clipping = null;

            // MK4ファイルタイプ
            reqInfo.FileType = FileType.VPU40;

            // ソースファイルディレクトリパス
            reqInfo.SourceFolderPath = av3EventPath;

            // 出力ファイルパス
            reqInfo.DestinationFilePath = outFilePathName;

            // 変換モード
            TranscodeMode transMode = TranscodeMode.Video;

            // ビデオ情報追加
            if (vCHFileList != null && vCHFileList.Count > 0)
            {
                reqInfo.Video = new Video();
   
                // ビデオチャンネル情報を格納
                reqInfo.Video.FileNameList = new List<string>();
                reqInfo.Video.FileNameList.AddRange(vCHFileList);

                if (aCHFileList != null && aCHFileList.Count > 0)
                {
                    // With both video and audio present, the Audio block carries only Mode WMP and
                    // no StreamFile entries.
                    transMode = TranscodeMode.AudioVideo;
                    reqInfo.Audio = new Audio();
                    reqInfo.Audio.Mode = Mode.WMP;
                }
                else
                {
                    transMode = TranscodeMode.Video;
                }
            }
            else
            {
                if (aCHFileList != null && aCHFileList.Count > 0)
                {
                    if (vCHFileList == null || vCHFileList.Count == 0)
                    {
                        reqInfo.Audio = new Audio();

                        // オーディオ入力情報を格納
                        reqInfo.Audio.StreamFileList = new List<StreamFile>();
                        foreach (List<string> fileList in aCHFileList)
                        {
                            StreamFile streamFile = new StreamFile();
                            streamFile.FileNameList = new List<string>();
                            streamFile.FileNameList.AddRange(fileList);
                            reqInfo.Audio.StreamFileList.Add(streamFile);
                        }

                        // Audio-only input gets StreamFile groups as in MK3. If both lists are
                        // null or empty, neither block is created and the mode stays Video.
                        transMode = TranscodeMode.Audio;
                    }
                }
            }

            // 変換モード
            reqInfo.TranscodeMode = transMode;

            // 変換情報XMLファイル名を作成
            string xmlFileName = string.Format("{0}{1}", ICV_TRANSCODE_PRM_FILE_Prefix, ICV_TRANSCODE_PRM_FILE_Suffix);

            // 変換情報XMLファイルパス名を作成
            xmlFilePathName = Path.Combine(tmpDirPath, xmlFileName);


            // クラス情報をXMLファイルに変換
            return ObjectToXMLFile<TranscodeInfo>(reqInfo, xmlFilePathName);
        }


        public static bool CreateTranscodeInfoXML_BWC(string tmpDirPath, string outFilePathName, string bwcEventPath, List<string> av3FileList, MP4ConvertKind cnvKind, out string xmlFilePathName)
        {
            return CreateTranscodeInfoXML_BWC(tmpDirPath, outFilePathName, bwcEventPath, av3FileList, cnvKind, string.Empty, string.Empty, out xmlFilePathName);
        }

        public static bool CreateTranscodeInfoXML_BWC(string tmpDirPath, string outFilePathName, string bwcEventPath, List<string> av3FileList, MP4ConvertKind cnvKind, string sTime, string eTime, out string xmlFilePathName)
        {
            TranscodeInfo reqInfo = new TranscodeInfo();

            // av3FileListの先頭ファイルが"w.mp4"の場合はBWC 4.0
            if (av3FileList != null && av3FileList.Count > 0 && av3FileList[0].ToLower().EndsWith("w.mp4"))
            {
                // Only the first file name is checked, after lowercasing. "EV01_W.MP4" becomes
                // "ev01_w.mp4" and selects BWC40, while any first name with a different ending
                // selects BWC.
                reqInfo.FileType = FileType.BWC40;
            }
            else
            {
                reqInfo.FileType = FileType.BWC;
            }

            // クリッピングはBWCに対応(時分秒ではなくフレームで指定する)
            reqInfo.Clipping = null;

            // ソースファイルディレクトリパス
            reqInfo.SourceFolderPath = bwcEventPath;

            // 出力ファイルパス
            reqInfo.DestinationFilePath = outFilePathName;

            if (av3FileList != null && av3FileList.Count > 0)
            {
                reqInfo.Video = new Video();

                // ビデオチャンネル情報を格納
                reqInfo.Video.FileNameList = new List<string>();
                // Every file goes into one Video FileNameList even for AudioOnly. Only
                // TranscodeMode tells the tool which streams to produce.
                reqInfo.Video.FileNameList.AddRange(av3FileList);
            }

            // The mapping is by name because the numeric values of MP4ConvertKind and
            // TranscodeMode differ. A value outside the three cases leaves TranscodeMode null, so
            // the element is omitted.
            switch (cnvKind)
            {
                case MP4ConvertKind.VideoOnly: 
                    reqInfo.TranscodeMode = TranscodeMode.Video; 
                    break;
                case MP4ConvertKind.VideoAndAudio: 
                    reqInfo.TranscodeMode = TranscodeMode.AudioVideo; 
                    break;
                case MP4ConvertKind.AudioOnly: 
                    reqInfo.TranscodeMode = TranscodeMode.Audio; 
                    break;
            }

       
            // 変換情報XMLファイル名を作成
            string xmlFileName = string.Format("{0}{1}", ICV_TRANSCODE_PRM_FILE_Prefix, ICV_TRANSCODE_PRM_FILE_Suffix);

            // 変換情報XMLファイルパス名を作成
            xmlFilePathName = Path.Combine(tmpDirPath, xmlFileName);


            // クラス情報をXMLファイルに変換
            return ObjectToXMLFile<TranscodeInfo>(reqInfo, xmlFilePathName);
        }


        public static bool CreateTranscodeInfoXML_BWC40(string tmpDirPath, string outFilePathName, string bwcEventPath, List<string> mp4FileList, MP4ConvertKind cnvKind, out string xmlFilePathName)
        {
            return CreateTranscodeInfoXML_BWC40(tmpDirPath, outFilePathName, bwcEventPath, mp4FileList, cnvKind, string.Empty, string.Empty, out xmlFilePathName);
        }

        public static bool CreateTranscodeInfoXML_BWC40(string tmpDirPath, string outFilePathName, string bwcEventPath, List<string> mp4FileList, MP4ConvertKind cnvKind, string sTime, string eTime, out string xmlFilePathName)
        {
            // This works like the BWC method, except that FileType is BWC40 whatever the file
            // names are.
            TranscodeInfo reqInfo = new TranscodeInfo();

            // mp4FileListが渡されているので、BWC40扱い
            reqInfo.FileType = FileType.BWC40;

            // クリッピングはBWCに対応(時分秒ではなくフレームで指定する)
            reqInfo.Clipping = null;

            // ソースファイルディレクトリパス
            reqInfo.SourceFolderPath = bwcEventPath;

            // 出力ファイルパス
            reqInfo.DestinationFilePath = outFilePathName;

            // A null or empty mp4FileList leaves Video out, but TranscodeMode is still written.
            if (mp4FileList != null && mp4FileList.Count > 0)
            {
                reqInfo.Video = new Video();

                // ビデオチャンネル情報を格納
                reqInfo.Video.FileNameList = new List<string>();
                reqInfo.Video.FileNameList.AddRange(mp4FileList);
            }

            switch (cnvKind)
            {
                case MP4ConvertKind.VideoOnly:
                    reqInfo.TranscodeMode = TranscodeMode.Video;
                    break;
                case MP4ConvertKind.VideoAndAudio:
                    reqInfo.TranscodeMode = TranscodeMode.AudioVideo;
                    break;
                case MP4ConvertKind.AudioOnly:
                    reqInfo.TranscodeMode = TranscodeMode.Audio;
                    break;
            }

            // 変換情報XMLファイル名を作成
            string xmlFileName = string.Format("{0}{1}", ICV_TRANSCODE_PRM_FILE_Prefix, ICV_TRANSCODE_PRM_FILE_Suffix);

            // 変換情報XMLファイルパス名を作成
            xmlFilePathName = Path.Combine(tmpDirPath, xmlFileName);


            // クラス情報をXMLファイルに変換
            return ObjectToXMLFile<TranscodeInfo>(reqInfo, xmlFilePathName);
        }

        // クラス情報をXMLファイルに変換
        private static bool ObjectToXMLFile<T>(T reqInfo, string xmlFileName)
        {
            // The writer overwrites any existing file because append is false, and it encodes
            // UTF-8 without a byte-order mark.
            try
            {
                // UTF8(文字コード無し)でファイル出力
                using (StreamWriter wtr = new StreamWriter(xmlFileName, false, new UTF8Encoding(false)))
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops XmlSerializer from
                    // adding its default xsi and xsd namespace declarations to the root element.
                    namespaces.Add(string.Empty, string.Empty);
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(wtr, reqInfo, namespaces);
                }
                // True is returned only after the using block has closed the writer, so the file
                // is flushed and complete before the caller uses the path.
                return true;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing directory or a denied write, is logged at debug
                // level and reported as false. The caller's out path has already been set even
                // then.
                ICVApplication.AppLogger.Debug(e);
            }
            return false;
        }
    }
}
