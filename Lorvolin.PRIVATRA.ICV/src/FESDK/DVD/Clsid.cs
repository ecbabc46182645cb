/*
 * Holds fixed identifiers as public constants, grouped into four classes: Guid values named for
 * graph components, encoders and renderers, Guid values named for time formats, Guid values named
 * for Windows Media profiles, and two integer window-style flags. Nothing here computes or changes
 * anything. The Guid fields are built once, when each class is first used, and callers read them
 * by name.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.FESDK.DVD
{
    /// <summary>
    /// Groups Guid values under names for a graph manager, decoders, a splitter, writers, encoders,
    /// a muxer and three renderer variants. Callers match or create components by these values.
    /// </summary>
    public class Clsid
    {
        /// <summary>
        /// Guid cannot be a C# const, so these are static readonly fields set by the type
        /// initializer. The Guid string constructor accepts the bare form used on the next line as
        /// well as the braced form used for the rest, and it ignores letter case.
        /// </summary>
        public static readonly Guid
            filterGraphManager = new Guid("E436EBB3-524F-11CE-9F53-0020AF0BA770"),

            videoDecoderGUID = new Guid("{146A1DB0-BD46-4799-95DA-10A7991D960C}"),
            audioDecoderGUID = new Guid("{F6330825-A18A-4b2b-8A0E-352E2B72C56E}"),

            splitterGUID = new Guid("{6A93635B-3385-427c-A145-EDF4F1BE30C3}"),
            asfWriterGUID = new Guid("{7C23220E-55BB-11D3-8B16-00C04FB6BD3D}"),
            acmWrapperGUID = new Guid("{6A08CF80-0E18-11CF-A24D-0020AFD79767}"),

            mcVideoEncGUID = new Guid("{EC2D0B6E-4A47-429A-9B56-9D2EBE90C958}"),
            mcMuxerGUID = new Guid("{EC2D0B8E-4A47-429A-9B56-9D2EBE90C958}"),

            vRenderer9GUID = new Guid("{51B4ABF3-748F-4E3B-A276-C828330E926A}"),
            vRenderer7GUID = new Guid("{6BC1CFFA-8FC1-4261-AC22-CFB4CC38DB50}"),
            vRendererGUID = new Guid("{70E102B0-5556-11CE-97C0-00AA0055595A}");
    }

    /// <summary>
    /// Groups Guid values named for the ways a media position can be measured, such as frames,
    /// bytes, samples, fields or media time.
    /// </summary>
    public class TimeFormatClsid
    {
        /// <summary>
        /// The frame, byte, sample, field and media-time entries share every group except the
        /// first, which rises by one from each entry to the next. Callers must compare whole Guid
        /// values and not any single group.
        /// </summary>
        public static readonly Guid
            timeFormatNone = new Guid("{00000000-0000-0000-0000-000000000000}"),
            timeFormatFrame = new Guid("{7b785570-8c82-11cf-bc0c-00aa00ac74f6}"),
            timeFormatByte = new Guid("{7b785571-8c82-11cf-bc0c-00aa00ac74f6}"),
            timeFormatSample = new Guid("{7b785572-8c82-11cf-bc0c-00aa00ac74f6}"),
            timeFormatField = new Guid("{7b785573-8c82-11cf-bc0c-00aa00ac74f6}"),
            timeFormatMediaTime = new Guid("{7b785574-8c82-11cf-bc0c-00aa00ac74f6}");
    }

    /// <summary>
    /// Groups Guid values named for Windows Media encoding profiles, with the #region blocks
    /// sorting them by bitrate style.
    /// </summary>
    public class WMClsid
    {
        /// <summary>
        /// The whole list below is one field declaration ending at the last entry's semicolon. The
        /// #region lines are preprocessor directives, so they can sit between the comma-separated
        /// declarators without changing the declaration.
        /// </summary>
        public static readonly Guid

        #region PDA VideoOnly
            WMProfile_V80_255VideoPDA = new Guid("{FEEDBCDF-3FAC-4c93-AC0D-47941EC72C0B}"),
            WMProfile_V80_150VideoPDA = new Guid("{AEE16DFA-2C14-4a2f-AD3F-A3034031784F}"),
        #endregion
        #region MBR
            WMProfile_V80_28856VideoMBR = new Guid("{D66920C4-C21F-4ec8-A0B4-95CF2BD57FC4}"),
            WMProfile_V80_100768VideoMBR = new Guid("{5BDB5A0E-979E-47d3-9596-73B386392A55}"),
            WMProfile_V80_288100VideoMBR = new Guid("{D8722C69-2419-4b36-B4E0-6E17B60564E5}"),
        #endregion
        #region Video Only Fixed bitrate
            WMProfile_V80_288Video = new Guid("{3DF678D9-1352-4186-BBF8-74F0C19B6AE2}"),
            WMProfile_V80_56Video = new Guid("{254E8A96-2612-405c-8039-F0BF725CED7D}"),
            WMProfile_V80_100Video = new Guid("{A2E300B4-C2D4-4fc0-B5DD-ECBD948DC0DF}"),
            WMProfile_V80_256Video = new Guid("{BBC75500-33D2-4466-B86B-122B201CC9AE}"),
            WMProfile_V80_384Video = new Guid("{29B00C2B-09A9-48bd-AD09-CDAE117D1DA7}"),
            WMProfile_V80_768Video = new Guid("{74D01102-E71A-4820-8F0D-13D2EC1E4872}"),
            WMProfile_V80_700NTSCVideo = new Guid("{C8C2985F-E5D9-4538-9E23-9B21BF78F745}"),
            WMProfile_V80_1400NTSCVideo = new Guid("{931D1BEE-617A-4bcd-9905-CCD0786683EE}"),
            WMProfile_V80_384PALVideo = new Guid("{9227C692-AE62-4f72-A7EA-736062D0E21E}"),
            WMProfile_V80_700PALVideo = new Guid("{EC298949-639B-45e2-96FD-4AB32D5919C2}"),
            WMProfile_V80_288MonoAudio = new Guid("{7EA3126D-E1BA-4716-89AF-F65CEE0C0C67}"),
            WMProfile_V80_288StereoAudio = new Guid("{7E4CAB5C-35DC-45bb-A7C0-19B28070D0CC}"),
            WMProfile_V80_32StereoAudio = new Guid("{60907F9F-B352-47e5-B210-0EF1F47E9F9D}"),
            WMProfile_V80_48StereoAudio = new Guid("{5EE06BE5-492B-480a-8A8F-12F373ECF9D4}"),
            WMProfile_V80_64StereoAudio = new Guid("{09BB5BC4-3176-457f-8DD6-3CD919123E2D}"),
            WMProfile_V80_96StereoAudio = new Guid("{1FC81930-61F2-436f-9D33-349F2A1C0F10}"),
            WMProfile_V80_128StereoAudio = new Guid("{407B9450-8BDC-4ee5-88B8-6F527BD941F2}"),
        #endregion
        #region Video Only VBR
            WMProfile_V80_288VideoOnly = new Guid("{8C45B4C7-4AEB-4f78-A5EC-88420B9DADEF}"),
            WMProfile_V80_56VideoOnly = new Guid("{6E2A6955-81DF-4943-BA50-68A986A708F6}"),
        #endregion
        #region Video Only Conditional Constant BitRate
            WMProfile_V80_FAIRVBRVideo = new Guid("{3510A862-5850-4886-835F-D78EC6A64042}"),
            WMProfile_V80_HIGHVBRVideo = new Guid("{0F10D9D3-3B04-4fb0-A3D3-88D4AC854ACC}"),
            WMProfile_V80_BESTVBRVideo = new Guid("{048439BA-309C-440e-9CB4-3DCCA3756423}");
        #endregion
    }

    /// <summary>
    /// Provides two Win32 window-style bit flags as int constants so they can be combined with a
    /// bitwise OR. For example, WS_CHILD | WS_CLIPCHILDREN gives 0x40000000 | 0x2000000 =
    /// 0x42000000.
    /// </summary>
    [System.Reflection.Obfuscation(
                   Exclude = false, Feature = "-constants")]
	public class WindowStyleDef
	{
	   /// <summary>
	   /// 0x40000000 is below int.MaxValue (0x7FFFFFFF), so it fits in a signed int without an
	   /// unchecked conversion.
	   /// </summary>
	   public const int WS_CHILD = 0x40000000;
	   public const int WS_CLIPCHILDREN = 0x2000000;
	}

}
