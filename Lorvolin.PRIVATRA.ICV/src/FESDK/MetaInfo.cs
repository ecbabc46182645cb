using System;
namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// MetaInformation for FilePlayer.
	/// </summary>
	[System.Reflection.Obfuscation(Feature="-constants", Exclude=false)] //Obfuscation not allowed
	public class MetaInfo
	{
        /// <summary>
        /// Each constant is a distinct power of two, so several can be OR-ed into validFlag and
        /// tested with a bitwise AND. The value 64 is not assigned here; a new flag must take an
        /// unused bit.
        /// </summary>
        public const int  VIDEO_SETTING     =    1;
        public const int  AUDIO_SETTING     =    2;
        public const int  OFFICER_SETTING   =    4;
        public const int  TIME_ZONE         =    8;
        public const int  MD5_KEY1          =   16;
        public const int  RECORD_TRIGGER    =   32;
        public const int  GPI_SETTING       =  128;
        public const int  SPEED_UNIT        =  256;
        public const int  RECORDER_VERSION  =  512;
        public const int  RECORD_START_TIME = 1024;
        public const int  RECORD_END_TIME   = 2048;
        public const int  INTERMITTENT_RECORD = 4096;
        public const int  RECORD_RATE          = 8192;
        public const int  OSD_SETTING          = 16384;
        public const int  FILE_NAME            = 32768;
        public const int  RECORD_DURATION      = 65536;
        public const int  RECORD_RATE2         = 131072;
        public const int  VIDEO_CHANNEL        = 262144;
        public const int  IMAGE_STABILIZATION        = 524288;

		/// <summary>
		/// Bits are only ever set by the property setters, never cleared, so assigning null or
		/// empty later leaves an earlier bit in place.
		/// </summary>
		private long validFlag;
		/// <summary>
		/// Only stored and returned here; no setter in this class reads or changes it.
		/// </summary>
		private long maskFlag;

		private OSDInfo                             osdInfo;
        private OSDInfoMetaVer25[]                  osdInfoVer25;//Ver.2.5
		private VideoAllocationInfo     videoInfo;
		private AudioAllocationInfo     audioInfo;
		private Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo officerInfo;
		private RecStartType            recordTrigger;
		private string                  timeZone;
		private GPIInfo                 gpiInfo;
        private SpeedUnit               speedUnit;
		private string                  recorderVersion;
		private DateTime                recordStartTime;
		private DateTime                recordEndTime;
        private int                     recordDuration;
		private bool                    intermittentRecord;
        private RecordQualityValue      recordRate;
        private RecordQualityValue      recordRateV2; // Livestream
        private string                  fileName;      // Livestream
        private int videochannel;                      // Livestream
        private GPIInfoVer25            gpiInfoVer25;  // Ver.2.5
        private string                  speedTriggerTarget;
        private string                  speedTriggerOwn;
        private string                  imageStabilization;
        private SwitchValue[]           recStatVideo;
        private SwitchValue[]           recStatAudio;
        private SwitchValue[]           recStatCamAudio;
        private string   firmwareVersion;
		/// <summary>
		/// Three slots are allocated, but only index 0 is reachable, through MD5Key1.
		/// </summary>
		private string[] md5hash = new string[]{"", "", ""};
		// VideoPlayTimeSpan: The actual recording time of each camera. (Unit: second)
		private TimeSpan[] videoPlayTimeSpan = new TimeSpan[] {TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero};
		// VideoPlayTimeStart:Start time of video recording time of each camera.  Not completed this value is correct.
		private DateTime[] videoPlayTimeStart = new DateTime[] {
			DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue};
		// VideoPlayTimeEnd: End time of video recording time of each camera. Not completed this value is correct.
		private DateTime[] videoPlayTimeEnd = new DateTime[] {
			DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue};
                //AudioPlayTimeSpan: The actual recording time of audio. (Unit: second)
		    private TimeSpan[] audioPlayTimeSpan = new TimeSpan[] {TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero};
        //AudioPlayTimeStart:Start time of audio recording time of each camera.  Not completed this value is correct.
		    private DateTime[] audioPlayTimeStart = new DateTime[] {
			DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue};
        //AudioPlayTimeEnd: End time of audio recording time of each camera. Not completed this value is correct.
		    private DateTime[] audioPlayTimeEnd = new DateTime[] {
			DateTime.MinValue, DateTime.MinValue, DateTime.MinValue};
        // CamAudioPlayTimeSpan: The actual recording time of each microphone camera. (Unit: second)
                private TimeSpan[] camAudioPlayTimeSpan = new TimeSpan[] { TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero, TimeSpan.Zero };
        // CamAudioPlayTimeStart:Start time of microphone video recording time of each camera.  Not completed this value is correct.
                private DateTime[] camAudioPlayTimeStart = new DateTime[] {
			DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue, DateTime.MaxValue};
        // CamAudioPlayTimeEnd: End time of  microphone video recording time of each camera. Not completed this value is correct.
                private DateTime[] camAudioPlayTimeEnd = new DateTime[] {
			DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue, DateTime.MinValue};

        /// <summary>
        /// BWC Setting
        /// </summary>
        public bool IsBWC { get; set; }
        public bool IsBWCSnapshot { get; set; }
        public string BwcCameraId { get; set; }

		
		/// <summary>
		/// MetaInfo creator.
		/// </summary>
		public MetaInfo() {
		}
		
		/// <summary>
		///  Mask flag. For checking whether the setting value is valid or not.
		/// </summary>
		public long Mask {
			get { return maskFlag; }
			set { maskFlag = value; }
		}
		
		/// <summary>
		///   Valid flag.
		/// </summary>
		public long ValidFlag {
			get { return validFlag; }
			set { validFlag = value; }
		}
		
        /// <summary>
        /// Get recorder version.
        /// </summary>
		public string RecorderVersion {
            // The flag is set only for a non-null value; an empty string still counts as set.
            get { return recorderVersion; }
			set {
				if(value != null)  validFlag |= RECORDER_VERSION;
				recorderVersion = value;
			}
		}
		
		/// <summary>
		/// Get OSD setting informaiton.
		/// </summary>
		public OSDInfo OSDSetting {
			get { return osdInfo; }
			set {
				// Reference-typed settings below set their flag only when the assigned value is
				// not null.
				if(value != null)  validFlag |= OSD_SETTING;
				osdInfo = value;
			}
		}
		
		/// <summary>
		/// Get Video setting informaiton.
		/// </summary>
		public VideoAllocationInfo VideoSetting {
			get { return videoInfo; }
			set {
				if(value != null)  validFlag |= VIDEO_SETTING;
				videoInfo = value;
			}
		}
				
		/// <summary>
		/// Get audio setting informaiton.
		/// </summary>
		public AudioAllocationInfo AudioSetting {
			get { return audioInfo; }
			set {
				if(value != null)  validFlag |= AUDIO_SETTING;
				audioInfo = value;
			}
		}
					
		/// <summary>
		/// Get officer information.
		/// </summary>
		public Lorvolin.PRIVATRA.ICV.COMMON.OfficerInfo OfficerSetting {
			get { return officerInfo; }
			set {
				if(value != null)  validFlag |= OFFICER_SETTING;
				officerInfo = value;
			}
		}
								
		/// <summary>
		/// Gets MD5 hash.
		/// </summary>
		public string MD5Key1 {
			get { return md5hash[0]; }
			set {
				// Null and empty both leave MD5_KEY1 unset, while the empty string is still
				// stored.
				if(!string.IsNullOrEmpty(value))  validFlag |= MD5_KEY1;
				md5hash[0] = value;
			}
		}
		
		/// <summary>
		/// Get local time zone.
		/// </summary>
		public string TimeZone {
			get { return timeZone; }
			set {
				// Like MD5Key1, an empty string is stored but does not set TIME_ZONE.
				if(!string.IsNullOrEmpty(value))  validFlag |= TIME_ZONE;
				timeZone = value; 
			}
		}
		
        /// <summary>
        /// Get recording trigger type.
        /// </summary>
		public RecStartType RecordTrigger {
			get { return recordTrigger; }
			// Value-typed setters set their flag on every assignment, including the default value.
			set { validFlag |= RECORD_TRIGGER;  recordTrigger = value; }
		}
		
		/// <summary>
		/// Get GPI information.
		/// </summary>
		public GPIInfo GPISetting {
			get { return gpiInfo; }
			set {
				if(value != null)  validFlag |= GPI_SETTING;
				gpiInfo = value;
			}
		}

        /// <summary>
        /// Get speed unit.
        /// </summary>
        public SpeedUnit SpeedUnit {
            get { return speedUnit; }
            set { validFlag |= SPEED_UNIT;  speedUnit = value; }
        }

		/// <summary>
		/// Get recording start time.
		/// </summary>
		public DateTime RecordStartTime {
			get { return recordStartTime; }
			// The flag records that a time was assigned, even DateTime.MinValue; it does not check
			// it against RecordEndTime.
			set { validFlag |= RECORD_START_TIME;  recordStartTime = value; }
		}
		
		/// <summary>
		/// Get recordint end time.
		/// </summary>
		public DateTime RecordEndTime {
			get { return recordEndTime; }
			set { validFlag |= RECORD_END_TIME;  recordEndTime = value; }
		}

        /// <summary>
        /// Get recording duration.
        /// </summary>
        public int RecordDuration {
            get { return recordDuration; }
            // Any int sets the flag, including zero or a negative number.
            set { validFlag |= RECORD_DURATION;  recordDuration = value; }
        }

		/// <summary>
		/// Get whether intermittent recording is on or off.
		/// </summary>
		public bool IntermittentRecord {
			get { return intermittentRecord; }
			set { validFlag |= INTERMITTENT_RECORD;  intermittentRecord = value; }
		}
		
        /// <summary>
        /// Get recording rate.
        /// </summary>
        public RecordQualityValue RecordRate {
            get { return recordRate; }
            set { validFlag |= RECORD_RATE;  recordRate = value; }
        }

        /// <summary>
        /// Get recording rate for live stream.
        /// </summary>
        public RecordQualityValue RecordRateV2
        {
            get { return recordRateV2; }
            set { validFlag |= RECORD_RATE2; recordRateV2 = value; }
        }

        public string FileName {
            get { return fileName; }
            // Unlike the reference-typed settings above, null also sets FILE_NAME.
            set { validFlag |= FILE_NAME; fileName = value; }
        }

        public int VideoChannel {
            get { return videochannel; }
            set { validFlag |= VIDEO_CHANNEL; videochannel = value; }
        }

        public string ImageStabilization {
            get { return imageStabilization; }
            // Null also sets IMAGE_STABILIZATION here.
            set { validFlag |= IMAGE_STABILIZATION; imageStabilization = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// The actual recording time of each camera. (Unit: second)
        /// </summary>
        public TimeSpan[] VideoPlayTimeSpan
        {
            get { return videoPlayTimeSpan; }
            // The array reference is stored as given, with no length check and no flag bit, so
            // callers indexing by camera must cope with null or a shorter array.
            set { videoPlayTimeSpan = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// Start time of video recording time of each camera.  
        /// Not completed this value is correct.
        /// </summary>
        public DateTime[] VideoPlayTimeStart
        {
            get { return videoPlayTimeStart; }
            set { videoPlayTimeStart = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// End time of video recording time of each camera.  
        /// Not completed this value is correct.
        /// </summary>
        public DateTime[] VideoPlayTimeEnd
        {
            get { return videoPlayTimeEnd; }
            set { videoPlayTimeEnd = value; }
        }

        //Ver.2.5
        public GPIInfoVer25 GPIInfoVer25 {
			get { return gpiInfoVer25; }
			// No flag bit covers this or any of the following properties, so ValidFlag cannot tell
			// whether they were assigned.
			set { gpiInfoVer25 = value; }
		}
        public string SpeedTriggerTarget
        {
            get { return speedTriggerTarget; }
            set { speedTriggerTarget = value; }
        }
        public string SpeedTriggerOwn
        {
            get { return speedTriggerOwn; }
            set { speedTriggerOwn = value; }
        }
        
        public SwitchValue[] RecStatVideo {
            // The reference is kept as is, so changes made by the caller after assignment are
            // visible through this property.
            get { return recStatVideo; }
            set { recStatVideo = value; }
        }
        public SwitchValue[] RecStatAudio {
            get { return recStatAudio; }
            set { recStatAudio = value; }
        }
        public SwitchValue[] RecStatCamAudio {
            get { return recStatCamAudio; }
            set { recStatCamAudio = value; }
        }
        public string FirmwareVersion {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }
        public OSDInfoMetaVer25[] OSDSettingVer25 {
            get { return osdInfoVer25; }
            set { osdInfoVer25 = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// The actual recording time of audio. (Unit: second)
        /// </summary>
        public TimeSpan[] AudioPlayTimeSpan
        {
            get { return audioPlayTimeSpan; }
            // Replacing one of the audio arrays does not replace its Start or End partner, so the
            // three may differ in length.
            set { audioPlayTimeSpan = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// Start time of audio recording time of each camera.  
        /// Not completed this value is correct.
        /// </summary>
        public DateTime[] AudioPlayTimeStart
        {
            get { return audioPlayTimeStart; }
            set { audioPlayTimeStart = value; }
        }

        /// <summary>
        /// Only for Stream Play.
        /// End time of audio recording time of each camera.  Not completed this value is correct.
        /// </summary>
        public DateTime[] AudioPlayTimeEnd
        {
            get { return audioPlayTimeEnd; }
            set { audioPlayTimeEnd = value; }
        }
       /// <summary>
       /// Only for Stream Play. 
       /// The actual recording time of each microphone. (Unit: second)
       /// </summary>
        public TimeSpan[] CamAudioPlayTimeSpan
        {
            get { return camAudioPlayTimeSpan; }
            // Like the other play-span arrays, nothing keeps this in step with the Start and End
            // arrays.
            set { camAudioPlayTimeSpan = value; }
        }

        /// <summary>
        /// Only for Stream Play. 
        /// Start time of audio recording time of each camera.  
        /// Not completed this value is correct.
        /// </summary>
        public DateTime[] CamAudioPlayTimeStart
        {
            get { return camAudioPlayTimeStart; }
            set { camAudioPlayTimeStart = value; }
        }

        /// <summary>
        /// Only for Stream Play.
        /// End time of audio recording time of each camera.  Not completed this value is correct.
        /// </summary>
        public DateTime[] CamAudioPlayTimeEnd
        {
            get { return camAudioPlayTimeEnd; }
            set { camAudioPlayTimeEnd = value; }
        }
    }
}
