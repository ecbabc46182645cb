/*
 * Defines the object model that XmlSerializer writes out as the TranscodeInfo parameter file,
 * along with the caller-facing channel and kind enums that the file creator maps onto it.
 * TranscodeInfo is the root element. Its Clipping, Video and Audio children are left out of the
 * XML when they are null. Audio carries either plain output channel numbers or grouped StreamFile
 * name lists. The ...Specified properties keep a nullable enum out of the XML until a value is
 * set.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Lorvolin.PRIVATRA.ICV.MP4Converter
{
    /// <summary>
    /// Values run from 0 for Ch1 to 8 for Ch9. The MK2 creator writes them as plain integers, so
    /// Ch3 becomes OutputChannel 2.
    /// </summary>
    public enum MP4ConvertAudioCH
    {
        Ch1 = 0,
        Ch2 = 1,
        Ch3 = 2,
        Ch4 = 3,
        Ch5 = 4,
        Ch6 = 5,
        Ch7 = 6,
        Ch8 = 7,
        Ch9 = 8
    }

    /// <summary>
    /// The MK2 creator maps this onto VideoChannelNo: Sub becomes Ch2 and every other value becomes
    /// Ch1.
    /// </summary>
    public enum MP4ConvertVideoCH
    {
        Main = 0,
        Sub = 1
    }

    /// <summary>
    /// The BWC creators translate this to TranscodeMode with a switch rather than a cast, because
    /// the numbering differs: VideoAndAudio is 0 here, but AudioVideo is 1 there.
    /// </summary>
    public enum MP4ConvertKind
    {
        VideoAndAudio = 0,  //ビデオとオーディオを変換
        VideoOnly = 1,      //ビデオのみ変換
        AudioOnly = 2,      //オーディオのみ変換
    }


    #region 複合フォーマットMK2用のパラメトリックファイル定義

    /// <summary>
    /// XmlSerializer writes this value by member name, for example VPU40, not its number.
    /// </summary>
    public enum FileType
    {
        BWC = 0,    // BWC or EXT
        MK2 = 1,    // MK2
        MK3 = 2,    // MK3
        VPU40 = 3,   // VPU4.0
        BWC40 = 4   // BWC4.0
    }

    public enum TranscodeMode
    {
        Video = 0,
        AudioVideo = 1,
        Audio = 2,
    }

    public enum VideoChannelNo
    {
        Ch1 = 0,
        Ch2 = 1
    }

    public enum Mode
    {
        Direct = 0,
        WMP = 1
    }

    /// <summary>
    /// Each creator method fills one instance of this root and serializes it. A reference-type
    /// property or list that is null produces no element.
    /// </summary>
    [XmlRoot("TranscodeInfo")]
    public class TranscodeInfo
    {
        /// <summary>
        /// Clipping
        /// </summary>
        [XmlElement("Clipping")]
        public Clipping Clipping
        {
            get;
            set;
        }

        /// <summary>
        /// FileType
        /// </summary>
        [XmlElement("FileType")]
        public FileType FileType
        {
            get;
            set;
        }

        /// <summary>
        /// SourceFilePath
        /// </summary>
        [XmlElement("SourceFilePath")]
        public string SourceFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// SourceFolderPath
        /// </summary>
        [XmlElement("SourceFolderPath")]
        public string SourceFolderPath
        {
            get;
            set;
        }

        /// <summary>
        /// DestinationFilePath
        /// </summary>
        [XmlElement("DestinationFilePath")]
        public string DestinationFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// TranscodeMode
        /// </summary>
        [XmlElement("TranscodeMode")]
        public TranscodeMode? TranscodeMode
        {
            get;
            set;
        }

        /// <summary>
        /// TranscodeModeSpecified
        /// </summary>
        [XmlIgnore]
        public bool TranscodeModeSpecified
        {
            get
            {
                // XmlSerializer looks for a member named TranscodeMode plus Specified to decide
                // whether to write TranscodeMode, so a null mode leaves the element out entirely.
                return this.TranscodeMode != null;
            }
        }

        /// <summary>
        /// Video
        /// </summary>
        [XmlElement("Video")]
        public Video Video
        {
            get;
            set;
        }

        /// <summary>
        /// Audio
        /// </summary>
        [XmlElement("Audio")]
        public Audio Audio
        {
            get;
            set;
        }
    }

    public class Clipping
    {
        /// <summary>
        /// StartTime
        /// </summary>
        [XmlElement("StartTime")]
        public string StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// EndTime
        /// </summary>
        [XmlElement("EndTime")]
        public string EndTime
        {
            get;
            set;
        }
    }

    public class Video
    {
        /// <summary>
        /// ChannelNo
        /// </summary>
        [XmlElement("ChannelNo")]
        public VideoChannelNo? ChannelNo
        {
            get;
            set;
        }

        /// <summary>
        /// ChannelNoSpecified
        /// </summary>
        [XmlIgnore]
        public bool ChannelNoSpecified
        {
            get
            {
                // The same pattern applies here. The MK3, MK4 and BWC video blocks set only
                // FileNameList, so they carry no ChannelNo element.
                return this.ChannelNo != null;
            }
        }

        /// <summary>
        /// FileNameList
        /// </summary>
        [XmlElement("FileName")]
        public List<string> FileNameList
        {
            // XmlElement on a list writes each entry as a sibling FileName element directly under
            // Video, with no wrapper element around them.
            get;
            set;
        }
    }

    public class Audio
    {
        /// <summary>
        /// OutputChannel
        /// </summary>
        [XmlElement("OutputChannel")]
        public List<int> OutputChannelList
        {
            get;
            set;
        }

        /// <summary>
        /// Mode
        /// </summary>
        [XmlElement("Mode")]
        public Mode Mode
        {
            get;
            set;
        }

        /// <summary>
        /// StreamFileList
        /// </summary>
        [XmlElement("StreamFile")]
        public List<StreamFile> StreamFileList
        {
            // Each StreamFile becomes one StreamFile element holding its own FileName siblings,
            // which keeps the grouping of the caller's nested lists.
            get;
            set;
        }
    }

    public class StreamFile
    {
        /// <summary>
        /// FileName
        /// </summary>
        [XmlElement("FileName")]
        public List<string> FileNameList
        {
            get;
            set;
        }
    }
    #endregion
    
}
