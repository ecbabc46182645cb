/*
 * Holds recording settings: quality; power-on, endless and intermittent recording switches; record
 * time; video and audio pre- and post-record times; audio recording and input source; tally lamps;
 * forced classification; upload during recording; and background recording mode with its preset.
 * RecordQuality is the only property that filters its input. Every other setter stores its value
 * unchanged, so ranges for the times and combinations of switches are left to the caller.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
    /// 録画に関する設定を扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	public class RecordInfo
    {
        /// <summary>
        /// Starts at the default of RecordQualityValue and changes only through the filtered
        /// setter.
        /// </summary>
        private RecordQualityValue quality;
        private SwitchValue powerOnRecord;
        private SwitchValue endlessRecord;
        private SwitchValue intermittentRecord;
        /// <summary>
        /// The time fields are plain ints with no unit conversion here. Video and audio each keep
        /// their own pre and post times, so changing one pair leaves the other as it was.
        /// </summary>
        private int recordTime;
        private int videoPreRecordTime;
        private int videoPostRecordTime;
        /// <summary>
        /// Audio recording on or off and the input source are separate fields, so the source is
        /// kept while recording is switched off.
        /// </summary>
        private SwitchValue audio2Record;
		private AudioInputSource audioSelect;
        private int audioPreRecordTime;
        private int audioPostRecordTime;
        private SwitchValue recordTally;
        private SwitchValue errorTally;
        private ForceClassifyType forceClassify;
        /// <summary>
        /// Uses SwitchValueDefaultOff rather than SwitchValue, unlike the other switch settings in
        /// this class.
        /// </summary>
        private SwitchValueDefaultOff uploadduringRecord;
        private RecMode backgroundRecMod;
        /// <summary>
        /// Backs BackRecPreset and is stored independently of backgroundRecMod; nothing here ties
        /// the preset to a particular RecMode.
        /// </summary>
        private InitBackRecPreset backRecPpreset;

		/// <summary>
		/// 録画品質
		/// </summary>
		public RecordQualityValue RecordQuality
		{
			get{return quality;}
			set
            {
                // Only four qualities are accepted. For example, after VGA_1Mbps is stored,
                // assigning any other RecordQualityValue returns here and the property still reads
                // VGA_1Mbps, with no exception to signal it.
                if (value != RecordQualityValue.VGA_2Mbps &&
                    value != RecordQualityValue.VGA_1Mbps &&
                    value != RecordQualityValue.QVGA_1Mbps &&
                    value != RecordQualityValue.QVGA_512Kbps)
                {
                    return;
                }
                quality = value;
            }
		}

		/// <summary>
		/// 電源投入時の録画設定
		/// </summary>
		public SwitchValue PowerOnRecord
		{
			get{return powerOnRecord;}
			set{powerOnRecord = value;}
		}

		/// <summary>
		/// エンドレス録画設定
		/// </summary>
		public SwitchValue EndlessRecord
		{
			get{return endlessRecord;}
			set{endlessRecord = value;}
		}

		/// <summary>
		/// 間欠録画設定
		/// </summary>
		public SwitchValue IntermittentRecord
		{
			get{return intermittentRecord;}
			set{intermittentRecord = value;}
		}

		/// <summary>
		/// 録画時間設定
		/// </summary>
		public int RecordTime
		{
			get{return recordTime;}
			set{recordTime = value;}
		}

		/// <summary>
		/// ビデオ録画予備時間
		/// </summary>
		public int VideoPreRecordTime
		{
			get{return videoPreRecordTime;}
			set{videoPreRecordTime = value;}
		}

		/// <summary>
		/// ビデオ録画延長時間
		/// </summary>
		public int VideoPostRecordTime
		{
			get{return videoPostRecordTime;}
			set{videoPostRecordTime = value;}
		}

		/// <summary>
		/// 音声記録設定
		/// </summary>
		public SwitchValue Audio2Record
		{
			get{return audio2Record;}
			set{audio2Record = value;}
		}

		/// <summary>
		/// 音声入力選択
		/// </summary>
		public AudioInputSource AudioSelect
		{
			get{return audioSelect;}
			set{audioSelect = value;}
		}

		/// <summary>
		/// オーディオ録画予備時間
		/// </summary>
		public int AudioPreRecordTime
		{
			get{return audioPreRecordTime;}
			set{audioPreRecordTime = value;}
		}

		/// <summary>
		/// オーディオ録画延長時間
		/// </summary>
		public int AudioPostRecordTime
		{
			get{return audioPostRecordTime;}
			set{audioPostRecordTime = value;}
		}

		/// <summary>
		/// 録画中のトレーサー表示設定
		/// </summary>
		public SwitchValue RecordTally
		{
			get{return recordTally;}
			set{recordTally = value;}
		}

		/// <summary>
		/// エラー時のトレーサー表示設定
		/// </summary>
		public SwitchValue ErrorTally
		{
			get{return errorTally;}
			set{errorTally = value;}
		}

		/// <summary>
		/// 区分登録未完了時の強制登録方法
		/// </summary>
		public ForceClassifyType ForceClassify
		{
			get{return forceClassify;}
			set{forceClassify = value;}
		}

        /// <summary>
        /// 録画中のデータアップロード設定
        /// </summary>
        public SwitchValueDefaultOff UploadDuringRecord
        {
            get{return uploadduringRecord;}
            set{uploadduringRecord = value;}
        }
		
        /// <summary>
        /// バックグラウンド録画モード
        /// </summary>
        public RecMode BackgroundRecMod
        {
            get { return backgroundRecMod; }
            set { backgroundRecMod = value; }
        }

        /// <summary>
        /// バックグラウンド録画モードのプリセットクオリティ
        /// </summary>
        public InitBackRecPreset BackRecPreset
        {
            get { return backRecPpreset; }
            set { backRecPpreset = value; }
        }
    }
}
