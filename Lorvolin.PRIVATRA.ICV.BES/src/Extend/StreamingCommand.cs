/*
 * Defines the numeric codes for a streaming command channel. StreamingCmndType puts system
 * messages below 100, commands from 100 to 199 and notifications from 200 to 299, and marker
 * members bracket each range. The Strm* enums give values for the settings those commands name.
 * StrmTargetStatus holds status bits that combine by OR, and ViewDataArrayIndex names nine array
 * slots plus their count.
 */
using System;
using System.Reflection;


namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{

	/// <summary>
	/// The range markers allow range checks on a code c: it is a command when CommandStart &lt; c
	/// &lt; CommandEnd, e.g. 107 (SetBacklight).
	/// </summary>
	public enum StreamingCmndType
	{
		Nothing = 0,

		Start = 1, 
		/// <summary>
		/// Start and SystemStart share value 1, so they compare equal, and a value of 1 may print
		/// as either name.
		/// </summary>
		SystemStart = 1,
		Open = 2,
		Close = 3,
		Result = 4,
		KeepAlive = 5,
		SystemEnd = 99,

		/// <summary>
		/// Get and Set commands mostly sit on adjacent numbers, with Get on the lower one, e.g.
		/// GetBitrate 120 and SetBitrate 121.
		/// </summary>
		CommandStart = 100,
		Command = 101,
		ZoomIn = 102,
		ZoomOut = 103,
		ZoomStop = 104,
		AutoZoom = 105,
		GetBacklight = 106,
		SetBacklight = 107,
		GetIR = 108,
		SetIR = 109,
		GetAutoExposure = 110,
		SetAutoExposure = 111,
		NearFocus = 112,
		FarFocus = 113,
		FocusStop = 114,
		AutoFocus = 115,
		GetCamSelect = 116,
		SetCamSelect = 117,
		GetAudioSelect = 118,
		SetAudioSelect = 119,
		GetBitrate = 120,
		SetBitrate = 121,
		GetResolution = 122,
		SetResolution = 123,
		GetFramerate = 124,
		SetFramerate = 125,
		GetEnableChannel = 126,
		GetImageEnhance = 127,
		SetImageEnhance = 128,
		GetEnableAudioChannel = 129,
		GetOfficerInfo = 130,
		GetSpdUnit = 131,
		GetOperationUser = 132,
		GetTargetStatus = 133,
		GetTargetLocale = 134,
		GetGPI = 135,
		GetRadarGun = 136,
		GetGPIConfig = 137,
		GetGPSConfig = 138,
		GetRadarGunConfig = 139,
		GetCameraMode = 140,
		SetCameraMode = 141,
		GetRecordingChannel = 142,
		StartRec = 143,
		GetStreamingConfig = 144,
		GetAudioMute = 145,
		GetCamConnectState	= 146,
		StopRec = 147,
        GetCamModel = 148,
        CommandEnd = 199,

		NotifyStart = 200,
		ChangeState = 201,
		RequestClose = 202,

		/// <summary>
		/// The gap between a Get code and its Chg code varies (GetBacklight 106 to ChgBacklight
		/// 203, GetIR 108 to ChgIR 204), so no fixed offset maps one onto the other.
		/// </summary>
		ChgBacklight = 203,
		ChgIR = 204,
		ChgAutoExposure = 205,
		ChgCameraSelect = 206,
		ChgAudioSelect = 207,
		ChgBitrate = 208,
		ChgResolution = 209,
		ChgFrameRate = 210,
		ChgGPI = 211,
		ChgEnableChannel = 212,
		ChgImageEnhance = 213,
		ChgEnableAudioChannel = 214,
		ChgOfficerInfo = 215,
		ChgSpeedUnit = 216,
		ChgOperationUser = 217,
		ChgTargetStatus = 218,
		ChgGPS = 219,
		ChgRadarGun = 220,
		ChgTargetLocale = 221,
		ChgGPIConfig = 222,
		ChgGPSConfig = 223,
		ChgRadarGunConfig = 224,
		ChgCameraMode = 225,
		ChgRecordingChannel = 226,
		ChgStreamingConfig = 227,
		ChgAudioMute = 228,
		ChgCamConnectState = 229,

		FailedStartRec = 230,
		FailedStopRec = 231,
		NotifyEnd = 299,

		End = 999
	}

	public delegate void StreamingCommandHandler( object sender, StreamingCommandArgs e );


	public enum StrmIROption : int
	{
		Nothing		= 0,
		On			= 1,
		Off			= 2,
		Auto		= 3,
	}	

	public enum StrmAEShift : int
	{
		/// <summary>
		/// Nothing sits at -5, outside the shift range -2 to +2, so it never collides with Val_Zero
		/// (0).
		/// </summary>
		Nothing		= -5,
		Val_Zero	= 0,
		Val_Plus1	= 1,
		Val_Plus2	= 2,
		Val_Minus1	= -1,
		Val_Minus2	= -2,
	}

	public enum StrmIEShift : int
	{
		Nothing		= -5,
		Val_Off		= 0,
		Val_Low		= 1,
		Val_High	= 2,
	}

	public enum StrmVideoChannel : int
	{
		Nothing		= -1,
		CH_1		= 1,
		CH_2		= 2,
		CH_3		= 3,
		CH_4		= 4,
		CH_5		= 5,
		CH_6		= 6,
	}

	public enum StrmStreamingID : int
	{
		Nothing		= -1,
		ID_MAIN		= 0,
		ID_SUB		= 1,
	}

	public enum StrmAudioChannel : int
	{
		Nothing		= -1,
		CH_1		= 1,
		CH_2		 = 2,
		CH_3		= 3,
		CH_4		= 4,
		CH_MIX		= 5,
		/// <summary>
		/// Camera channel members are 10 plus the digit in their name, e.g. CAM_CH_3 = 13, which
		/// keeps them apart from CH_1 to CH_MIX (1 to 5).
		/// </summary>
		CAM_CH_2	= 12,
		CAM_CH_3	= 13,
		CAM_CH_4	= 14,
		CAM_CH_5	= 15,

	}

	public enum StrmResolution : int
	{
		Nothing		= -1,
		QCIF		= 0,
		CIF			= 2,
		D1			= 3,
		RES_320X180		= 4,
		RES_640X360		= 5,
	}

	public enum StrmBitrate : int
	{
		Nothing		= 0,
		/// <summary>
		/// Each value equals the number in its name, e.g. BR_2048k = 2048. StrmFramerate follows
		/// the same rule (FR_15 = 15).
		/// </summary>
		BR_512k		= 512,
		BR_256k		= 256,
		BR_128k		= 128,
		BR_2048k	= 2048,
		BR_1024k    = 1024,
	}	
	
	public enum StrmFramerate : int
	{
		Nothing		= 0,
		FR_30		= 30,
		FR_15		= 15,
		FR_10		= 10, 
		FR_5		= 5,
		FR_3		= 3,
		FR_2		= 2,
		FR_1		= 1,
	}

	public enum StrmSpdUnit : int
	{
		Nothing		= -1,
		UNIT_MPH	= 0,
		UNIT_KPH	= 1,
	}
	
	[Obfuscation(Exclude=false, Feature="-rename")] 
	[Serializable]
	public struct StrmOfficerInfo
	{
		public string	id;
		public string	first;
		public string	middle;
		public string	last;
	}

	public enum StrmTargetStatus : int
	{
		/// <summary>
		/// Every member except Disconnect is a single bit, so states combine by OR: Connect |
		/// Recording = 0x03. Test a bit with (status &amp; Recording) != 0. Disconnect (0) means no
		/// bit is set.
		/// </summary>
		Disconnect	= 0x00,
		Connect		= 0x01,
		Recording   = 0x02,
		LidOpen		= 0x04,
		ACCOFF  	= 0x08,
		NoSignal	= 0x10,
		ReConnect	= 0x20,
		TransferBusy = 0x40,
	}

	public enum ViewDataArrayIndex : int
	{
		GetTargetLocale			= 0,
		GetGPIName				= 1,
		GetOfficerInfo			= 2,
		GetGPI					= 3,
		GetGPIConfig			= 4,
		GetRadarGunConfig		= 5,
		GetCameraRecordingChannel	= 6,
		GetRadarGun				= 7,
		GetSpeedUnit			= 8,

		/// <summary>
		/// This is the count of the index members above (0 to 8), not an index itself.
		/// </summary>
		StrmInitArrayCnt		= 9,
	}
}
