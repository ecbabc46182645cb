/*
 * WCF duplex contract between this process and the conversion process. The client calls
 * IMultimedia, and each of those calls returns an MmErrorID, while IMultimediaCallback carries
 * one-way notifications back. Sources, metadata, range, OSD position and correction settings are
 * passed by separate operations, and StartConversion supplies the mode, output path, resolution
 * and split interval. The enums and data contract classes are the values exchanged, so both sides
 * must share these definitions.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.MultimediaContract
{
    /// <summary>
    /// Multimedia.exe（変換プロセス）との net.tcp 二重通信の契約
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMultimediaCallback))]
    public interface IMultimedia
    {
        /// <summary>
        /// Takes a timeout and returns nothing, unlike every other operation here, which returns an
        /// MmErrorID.
        /// </summary>
        [OperationContract]
        void SetCallbackChannel(int timeout);

        [OperationContract]
        MmErrorID ExitService();

        [OperationContract]
        MmErrorID SetConversionRequestVideo(SourceFileInf[] srcArray, int chVideo);

        [OperationContract]
        MmErrorID SetConversionRequestAudio(SourceFileInf[] srcArray, int chAudio);

        [OperationContract]
        MmErrorID SetConversionRequestMeta(string[] metaArray, OsdInf osdOutput);

        [OperationContract]
        MmErrorID SetConversionRange(string start, string end);

        [OperationContract]
        MmErrorID SetVttOsdPosition(OSDPosition strPos, int position, int line);

        [OperationContract]
        MmErrorID SetTranscodeAudioMode(AudioMode mode);

        [OperationContract]
        MmErrorID SetCorrectDistortionMode(long mode);

        [OperationContract]
        MmErrorID SetStabilizationMode(long mode);

        [OperationContract]
        MmErrorID DistortionAdjust(long x, long y);

        [OperationContract]
        MmErrorID SetCorrectDistortionParam(long zoom_r, long focus_length);

        [OperationContract]
        MmErrorID SetRollingDegree(long degree);

        [OperationContract]
        MmErrorID StartConversion(ConvMode mode, string dstPath, int horizontalResolution, int verticalResolution, int splitInterval);

        [OperationContract]
        MmErrorID StopConversion();
    }

    /// <summary>
    /// Multimedia.exe からの通知
    /// </summary>
    public interface IMultimediaCallback
    {
        /// <summary>
        /// One-way: the sending side does not wait for the client to handle the notification, and
        /// no result comes back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void NotifyServiceStatus(ServiceStatusInf status);

        [OperationContract(IsOneWay = true)]
        void NotifySaveFile(string filename);

        [OperationContract(IsOneWay = true)]
        void NotifyEmpty();
    }

    /// <summary>
    /// Values are implicit from Normal = 0 upward (Cancel = 1, ErrorData = 2, and so on), so
    /// inserting a member renumbers every later one for any code that relies on the numbers.
    /// </summary>
    public enum MmErrorID
    {
        Normal = 0,
        Cancel,
        ErrorData,
        ErrorMeta,
        ErrorFile,
        TooMachFile,
        ErrorCommand,
        Param,
        Config,
        ErrorOutput,
        ConvertFailed,
        IOErrLackStrage,
        IOErrNoMemory,
        ErrTamperCheck,
        IOErrReadFailed,
        IOErrWriteFailed,
        SystemError,
    }

    public enum SrvStatus
    {
        Normal = 0,
        Cancel,
        Reject,
        SystemError,
    }

    /// <summary>
    /// PU is 0; with no explicit values, the order of the members fixes each member's number.
    /// </summary>
    public enum ConvMode
    {
        PU,
        ESERIES,
        PU_16P9,
        AU_16P9,
        BW2_16P9,
        FILETRANS,
        ESERIES_16P9,
    }

    /// <summary>
    /// DataContractSerializer maps these public fields by name, so renaming one changes the message
    /// that both processes exchange.
    /// </summary>
    [DataContract]
    public class SourceFileInf
    {
        [DataMember] public string filePass;
        [DataMember] public int selVideo;
        [DataMember] public int selAudio;
        [DataMember] public string srcPath;
    }

    /// <summary>
    /// The bool members are flags and the int members carry settings as raw numbers; this class
    /// checks no ranges.
    /// </summary>
    [DataContract]
    public class OsdInf
    {
        [DataMember] public bool Agency;
        [DataMember] public bool Unit;
        [DataMember] public bool Shift;
        [DataMember] public bool Area;
        [DataMember] public bool VehicleID;
        [DataMember] public bool Officer1_ID;
        [DataMember] public bool Officer1_Name;
        [DataMember] public bool Officer2_ID;
        [DataMember] public bool Officer2_Name;
        [DataMember] public bool GPS_LAT;
        [DataMember] public bool GPS_LON;
        [DataMember] public bool GPS_SPD;
        [DataMember] public bool Radar_OWN;
        [DataMember] public bool Radar_TGT;
        [DataMember] public bool FiveFields;
        [DataMember] public bool Trigger;
        [DataMember] public bool TimeStamp;
        [DataMember] public int TextLine;
        [DataMember] public int StrColor;
        [DataMember] public int BorderColor;
        [DataMember] public int StrPos;
        [DataMember] public int StrFont;
        [DataMember] public int DisplayMode;
        [DataMember] public int DisplayOrder;
    }

    [DataContract]
    public class ConvStatus
    {
        [DataMember] public MmErrorID errorID;
        [DataMember] public int progress;
        [DataMember] public string subMessage;
    }

    /// <summary>
    /// Sent by NotifyServiceStatus; it pairs the mode and the service state with a nested
    /// ConvStatus that holds the error, progress and sub-message.
    /// </summary>
    [DataContract]
    public class ServiceStatusInf
    {
        [DataMember] public ConvMode conversionMode;
        [DataMember] public SrvStatus serviceStatus;
        [DataMember] public ConvStatus conversionStatus;
    }
}
