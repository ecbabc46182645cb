using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.BES.Extend;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// Parameter class of Stream Init
	/// </summary>
	[DataContract]
	public class ParamStreamInitData
	{
		/// <summary>
		/// Officer Info of Stream Remote Access.
		/// <para>Please set true where each information is used.</para>
		/// </summary>
		[DataMember]
		public StrmOfficerInfo strmOffinfo;

		/// <summary>
		/// Get Language of the target vehicle.
		/// <para>Enabled language types are list of defined language type on CSN_CONST.</para>
		/// <para>If parameter is null, not get in case of Event of Event Pre-read.</para>
		/// </summary>
		[DataMember]
		public string[] GetTargetLocale = null;

		/// <summary>
		/// Get GPI Name
		/// </summary>
		[DataMember]
		public GetGPIName gpiname = null;

		/// <summary>
		/// Get Officer Info
		/// </summary>
		[DataMember]
		public GetOfficerInfo officerInfo = null;

		/// <summary>
		/// Get GPI Port.
		/// <para>Port Num: 0-9.  True: Use, False: Disable.</para>
		/// </summary>
		[DataMember]
		public bool[] GetGPI_port = null;

		/// <summary>
		/// Whether obtain the setting of GPI Configuration in Statutory Settings or not.
		/// </summary>
		[DataMember]
		public bool GetGPIConfig_enable = false;

		/// <summary>
		/// Whether obtain the setting of Radar Gun Configuration in Statutory Settings or not.
		/// </summary>
		[DataMember]
		public bool GetRadarGunConfig_enable = false;

		/// <summary>
		/// Getting speed unit Type.
		/// </summary>
		[DataMember]
		public SpeedUnit GetSpeedUnit;

		/// <summary>
		/// Get Radar Gun MAC.
		/// </summary>
		[DataMember]
		public GetRadarGun radarGun = null;

		/// <summary>
		/// Whether obtain the setting of Recording Channel.
		/// </summary>
		[DataMember]
		public GetCameraRecordingChannel camRecChannel = null;

		/// <summary>
		/// Getting the list of GPI Port Names.
		/// </summary>
		[DataContract]
		public class GetGPIName
		{
			/// <summary>
			/// List of GPI Port Names.
			/// </summary>
			[DataMember]
			public string[] namelist;

			/// <summary>
			/// Port Num: 0-9.True: Use, False: Disable.
			/// </summary>
			[DataMember]
			public bool enable;

			/// <summary>
			/// Action:Start,Stop,Change(Toggle),None.
			/// </summary>
			[DataMember]
			public ActionType[] action;
		}

		/// <summary>
		/// Getting the list of information for identifying the officer
		/// </summary>
		[DataContract]
		public class GetOfficerInfo
		{
			/// <summary>
			/// List of Names of Fields displayed to the officer.
			/// </summary>
			[DataMember]
			public string[] fieldName;

			/// <summary>
			/// Display names to the officer are lined up 0, (field1,field 2,..., field n):
			/// simultaneous fields, and the officer ID Display format,
			/// and the display contents to the white space.
			/// Please set any value that can be entered in the officer ID textBox[ ,*,].
			/// </summary>
			[DataMember]
			public string[] fieldValue;

			/// <summary>
			/// List of information for identifying the officer
			/// </summary>
			[DataMember]
			public StrmOfficerInfo[] list;
		}

		/// <summary>
		/// Getting the list of Radar Gun MAC
		/// </summary>
		[DataContract]
		public class GetRadarGun
		{
			/// <summary>
			/// ADVC MAC Address.
			/// </summary>
			[DataMember]
			public string own;

			/// <summary>
			/// Radar Gun MAC Address.
			/// </summary>
			[DataMember]
			public string target;
		}

		/// <summary>
		/// Getting the list of Recording Channel
		/// </summary>
		[DataContract]
		public class GetCameraRecordingChannel
		{
			/// <summary>
			/// Whether obtain the recording channel setting of Camera or not.
			/// </summary>
			[DataMember]
			public bool[] camRecChannel;

			/// <summary>
			/// Whether obtain the recording channel setting of Audio or not.
			/// </summary>
			[DataMember]
			public bool[] audioRecChannel;

			/// <summary>
			/// Whether obtain the recording channel setting of Camera and Audio or not.
			/// </summary>
			[DataMember]
			public bool[] camAudioRecChannel;
		}

	}
}
