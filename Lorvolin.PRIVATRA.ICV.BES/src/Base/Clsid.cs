using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// GUIDÇÃèIí[ÇÕLity
	/// </summary>
	public class Clsid
	{
		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		// ÉtÉBÉãÉ^ÉOÉâÉt
		public static readonly Guid filterGraphManager= new Guid("{E436EBB3-524F-11CE-9F53-0020AF0BA770}");

		//////////////////////////////////////////////////////////////////////////
		// VideoìDñº
		public static readonly Guid videoDecoderGUID =	new Guid("{146A1DB0-BD46-4799-95DA-10A7991D960C}");

		//////////////////////////////////////////////////////////////////////////
		// audioìDñº
		public static readonly Guid audioDecoderGUID =   new Guid("{F6330825-A18A-4b2b-8A0E-352E2B72C56E}");

		//////////////////////////////////////////////////////////////////////////
		// Splitteríºè≠
		public static readonly Guid splitterGUID =   new Guid("{6A93635B-3385-427c-A145-EDF4F1BE30C3}");

		//////////////////////////////////////////////////////////////////////////
		// ASFWriteríºè≠
		public static readonly Guid asfWriterGUID =    new Guid("{7C23220E-55BB-11D3-8B16-00C04FB6BD3D}");

		//////////////////////////////////////////////////////////////////////////
		// ACM Wrapper
		public static readonly Guid acmWrapperGUID = new Guid("{6A08CF80-0E18-11CF-A24D-0020AFD79767}");

		//////////////////////////////////////////////////////////////////////////
		// VideoÉGÉìÉR
		public static readonly Guid mcVideoEncGUID = new Guid("{EC2D0B6E-4A47-429A-9B56-9D2EBE90C958}");

		//////////////////////////////////////////////////////////////////////////
		// Muxer
		public static readonly Guid mcMuxerGUID = new Guid("{EC2D0B8E-4A47-429A-9B56-9D2EBE90C958}");

		//////////////////////////////////////////////////////////////////////////
		// Video Render
		public static readonly Guid vRenderer9GUID   = new Guid("{51B4ABF3-748F-4E3B-A276-C828330E926A}");
		/// <summary>
		/// The renderers run from newest to oldest. The VMR-9 entry above needs Direct3D 9, and
		/// this VMR-7 entry depends on DirectDraw 7. Keep all three values, because trying them in
		/// order lets playback fall back when a newer renderer cannot be created on the machine.
		/// </summary>
		public static readonly Guid vRenderer7GUID   = new Guid("{6BC1CFFA-8FC1-4261-AC22-CFB4CC38DB50}");
		/// <summary>
		/// The legacy video renderer is the last fallback and is present wherever DirectShow is.
		/// Its value must stay unchanged, since these GUIDs are matched against registered COM
		/// classes and any other value makes CoCreateInstance fail.
		/// </summary>
		public static readonly Guid vRendererGUID    = new Guid("{70E102B0-5556-11CE-97C0-00AA0055595A}");
	}

    /// <summary>
    /// TimeFormatClsid
    /// </summary>
    public class TimeFormatClsid
    {
        public static readonly Guid timeFormatNone = new Guid("{00000000-0000-0000-0000-000000000000}");
        /// <summary>
        /// Positions in this format count video frames, not time. A filter may reject it through
        /// IMediaSeeking, so a caller that sets it should check the result and fall back to media
        /// time.
        /// </summary>
        public static readonly Guid timeFormatFrame = new Guid("{7b785570-8c82-11cf-bc0c-00aa00ac74f6}");
        /// <summary>
        /// Byte offsets into the stream. Mostly useful on source or splitter pins, and often
        /// unsupported by renderers.
        /// </summary>
        public static readonly Guid timeFormatByte = new Guid("{7b785571-8c82-11cf-bc0c-00aa00ac74f6}");
        /// <summary>
        /// Audio sample counts, which depend on the stream's sample rate.
        /// </summary>
        public static readonly Guid timeFormatSample = new Guid("{7b785572-8c82-11cf-bc0c-00aa00ac74f6}");
        /// <summary>
        /// Interlaced field counts, which give two per frame for interlaced video.
        /// </summary>
        public static readonly Guid timeFormatField = new Guid("{7b785573-8c82-11cf-bc0c-00aa00ac74f6}");
        /// <summary>
        /// Media time is the default DirectShow format, in 100-nanosecond units. One second is
        /// 10,000,000 units. Converting frame or sample positions into this format needs the
        /// stream's rate, so values from the other formats here cannot be compared with it
        /// directly.
        /// </summary>
        public static readonly Guid timeFormatMediaTime = new Guid("{7b785574-8c82-11cf-bc0c-00aa00ac74f6}");
    }

	/// <summary>
	/// WMClisdÇÃïœÇ¶ÇÈÇ±Ç∆ÇÕóvìïóq
	/// </summary>
	public class WMClsid
	{
		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		// Windows Mediaèáèò
		//////////////////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////////////////
		// Windows Media PDA-255.asf
		public static readonly Guid WMProfile_V80_255VideoPDA = new Guid("{FEEDBCDF-3FAC-4c93-AC0D-47941EC72C0B}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media PDA-150.asf
		public static readonly Guid WMProfile_V80_150VideoPDA = new Guid("{AEE16DFA-2C14-4a2f-AD3F-A3034031784F}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video v8 (28.8 kbps VBR video)
		public static readonly Guid WMProfile_V80_28856VideoMBR = new Guid("{D66920C4-C21F-4ec8-A0B4-95CF2BD57FC4}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video v8 (100 kbps video)
		public static readonly Guid WMProfile_V80_100768VideoMBR = new Guid("{5BDB5A0E-979E-47d3-9596-73B386392A55}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video v8 (288 kbps VBR video)
		public static readonly Guid WMProfile_V80_288100VideoMBR = new Guid("{D8722C69-2419-4b36-B4E0-6E17B60564E5}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video v8 (288 kbps video)
		public static readonly Guid WMProfile_V80_288Video = new Guid("{3DF678D9-1352-4186-BBF8-74F0C19B6AE2}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (56 kbps video)
		public static readonly Guid WMProfile_V80_56Video = new Guid("{254E8A96-2612-405c-8039-F0BF725CED7D}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (100 kbps video)
		public static readonly Guid WMProfile_V80_100Video = new Guid("{A2E300B4-C2D4-4fc0-B5DD-ECBD948DC0DF}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (256 kbps video)
		public static readonly Guid WMProfile_V80_256Video = new Guid("{BBC75500-33D2-4466-B86B-122B201CC9AE}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (384 kbps video)
		public static readonly Guid WMProfile_V80_384Video = new Guid("{29B00C2B-09A9-48bd-AD09-CDAE117D1DA7}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (768 kbps video)
		public static readonly Guid WMProfile_V80_768Video = new Guid("{74D01102-E71A-4820-8F0D-13D2EC1E4872}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (700 kbpsÅ@NTSC video)
		public static readonly Guid WMProfile_V80_700NTSCVideo = new Guid("{C8C2985F-E5D9-4538-9E23-9B21BF78F745}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (1400 kbps NTSC video)
		public static readonly Guid WMProfile_V80_1400NTSCVideo = new Guid("{931D1BEE-617A-4bcd-9905-CCD0786683EE}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (384 kbps PAL video)
		public static readonly Guid WMProfile_V80_384PALVideo = new Guid("{9227C692-AE62-4f72-A7EA-736062D0E21E}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (700 kbps PAL video)
		public static readonly Guid WMProfile_V80_700PALVideo = new Guid("{EC298949-639B-45e2-96FD-4AB32D5919C2}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (288 kbpsÅ@mono audio)
		public static readonly Guid WMProfile_V80_288MonoAudio = new Guid("{7EA3126D-E1BA-4716-89AF-F65CEE0C0C67}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (288 kbps audio)
		public static readonly Guid WMProfile_V80_288StereoAudio = new Guid("{7E4CAB5C-35DC-45bb-A7C0-19B28070D0CC}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (32 kbps audio)
		public static readonly Guid WMProfile_V80_32StereoAudio = new Guid("{60907F9F-B352-47e5-B210-0EF1F47E9F9D}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (48 kbps audio)
		public static readonly Guid WMProfile_V80_48StereoAudio = new Guid("{5EE06BE5-492B-480a-8A8F-12F373ECF9D4}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (64 kbps audio)
		public static readonly Guid WMProfile_V80_64StereoAudio = new Guid("{09BB5BC4-3176-457f-8DD6-3CD919123E2D}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (96 kbps audio)
		public static readonly Guid WMProfile_V80_96StereoAudio = new Guid("{1FC81930-61F2-436f-9D33-349F2A1C0F10}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Audio (128 kbps audio)
		public static readonly Guid WMProfile_V80_128StereoAudio = new Guid("{407B9450-8BDC-4ee5-88B8-6F527BD941F2}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video v8 (Compressed video for desktop playback, 288 kbps Video only)
		public static readonly Guid WMProfile_V80_288VideoOnly = new Guid("{8C45B4C7-4AEB-4f78-A5EC-88420B9DADEF}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (Compressed video for desktop playback, 56 kbps Video only)
		public static readonly Guid WMProfile_V80_56VideoOnly = new Guid("{6E2A6955-81DF-4943-BA50-68A986A708F6}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (Compression Quality: Fair, Variable Bit Rate)
		public static readonly Guid WMProfile_V80_FAIRVBRVideo = new Guid("{3510A862-5850-4886-835F-D78EC6A64042}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (Compression Quality: High, Variable Bit Rate)
		public static readonly Guid WMProfile_V80_HIGHVBRVideo = new Guid("{0F10D9D3-3B04-4fb0-A3D3-88D4AC854ACC}");
		//////////////////////////////////////////////////////////////////////////
		// Windows Media Video (Compression Quality: Best, Variable Bit Rate)
		public static readonly Guid WMProfile_V80_BESTVBRVideo = new Guid("{048439BA-309C-440e-9CB4-3DCCA3756423}");
	}

	[System.Reflection.Obfuscation(Exclude=false, Feature="-constants")]
	public class WindowStyleDef
	{
		/// <summary>
		/// WS_CHILD makes the created window a child of the host control's handle. Without it the
		/// video window is not tied to the host control. Keep the value exactly as the Win32
		/// constant, because it is passed straight through to native window calls.
		/// </summary>
		public const Int32 WS_CHILD			= 0x40000000;
		/// <summary>
		/// WS_CLIPCHILDREN stops the parent from painting over its child windows. Without it the
		/// host's repaint can flicker across the video area. Combine it with WS_CHILD using bitwise
		/// OR, not addition. The two bits do not overlap, so OR gives 0x42000000.
		/// </summary>
		public const Int32 WS_CLIPCHILDREN	= 0x02000000;
	}
}
