/*
 * Serializable machine data for camera firmware install state, machine and machine-group searches,
 * per-group offload rule settings, and change requests for machines and groups. Each change
 * request is split into a Req part that names the target and an Opt part that carries the values.
 * Both parts are created inline, so neither is null after new. Many members carry OptionalField,
 * so streams lacking them still deserialize, with those members left at their type default because
 * formatter deserialization runs no constructor or field initializer. HardwareStatus is a field of
 * the machine change options, and SDFormat is a field of HardwareStatus, together carrying BWC
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallCameraFwDetailInfo
    {
        public SoftwareID   SoftwareID { get; set; }
        public DateTime? CameraFwLastUpload { get; set; }
        public InstallStatus?   CameraFwStatus { get; set; }
        public string CameraFwVersion { get; set; }
        /// <summary>
        /// Gives every property a non-null starting value. CameraFwLastUpload starts at
        /// DateTime.MinValue rather than null, so a check for null alone finds a value even when no
        /// upload is recorded. Formatter deserialization skips this constructor and restores the
        /// stored values instead.
        /// </summary>
        public InstallCameraFwDetailInfo()
        {
            SoftwareID = Base.SoftwareID.Nothing;
            CameraFwLastUpload = DateTime.MinValue;
            CameraFwStatus = InstallStatus.Nothing;
            CameraFwVersion = "";
        }
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class MachineSearchResult
    {
        public List<MachineDetailInfo> info;
        /// <summary>
        /// isSupportInstallSearch and bwcFirmwareUpdateBatteryValue are optional, so a stream that
        /// lacks them yields false and null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        public bool isSupportInstallSearch;
        [OptionalField(VersionAdded = 3)]
        public int? bwcFirmwareUpdateBatteryValue;
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class MachineGroupSearchParam
	{
		public Int16? sysID;
		public Int32? groupID;
		public string name;
		public string note;
        public StringCollate collate; 
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class MachineGroupSearchResult
	{
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class MachineGroupDetailInfo
		{
			public Int16 sysID;
			public Int32 groupID;
			public string name;
			public string note;
		}

		public List<MachineGroupDetailInfo> info = new List<MachineGroupDetailInfo>();
    }
	//オフロードルール機器グループ情報
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class OffloadRuleMachineGroupInfo
	{
		public Int16 sysID;					//システムID
		public Int32 groupID;				//機器グループID
		public string groupName;			//機器グループ名
		/// <summary>
		/// Both thresholds are nullable, so a group can carry one without the other.
		/// </summary>
		public Int32? classifiedValue;		//分類済み映像の連続Up容量閾値
		public Int32? unclassifiedValue;	//未分類映像の連続Up閾値
		public MachineType machineType;		//機器タイプ
    }
	//オフロードルール機器グループ検索用パラメータ
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class OffloadRuleMachineGroupSearchParam
	{
		public Int16 sysID;					//システムID
		public string serialNo;
        /// <summary>
        /// Held as Int16? here while OffloadRuleMachineGroupInfo holds a MachineType enum, so
        /// moving a value between them needs an explicit cast.
        /// </summary>
        public Int16? machineType;		    //機器グループ分類。nullなら全て。
    }
	//オフロードルール機器グループ検索結果
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class OffloadRuleMachineGroupSearchResult
	{
		public List<OffloadRuleMachineGroupInfo> infoList = new List<OffloadRuleMachineGroupInfo>();

		/// <summary>
		/// Builds a multi-line text for logging. An empty list gives one fixed line; otherwise the
		/// output is a header with the count, then one bracketed line per entry, each ending in a
		/// newline. For example, with two entries where the second has no classifiedValue, the
		/// output is the Count=2 header followed by two lines, the second showing
		/// "classifiedValue=," because string.Format writes null as empty. sysID is not printed.
		/// </summary>
		public string toStringOffloadSetting()
		{
			if (infoList.Count == 0)
			{
				return "OffloadRuleMachineGroupSearchResult infoList.Count=0";
			}
			
			// データ数を出力しておく
			StringBuilder sb = new StringBuilder();
			sb.Append(string.Format("OffloadRuleMachineGroupSearchResult infoList.Count={0}\n", infoList.Count));

			foreach (OffloadRuleMachineGroupInfo oofloadGroupInfo in infoList)
			{
				sb.Append(string.Format("[groupID={0}, groupName={1}, classifiedValue={2}, unclassifiedValue={3}, machineType={4}]\n",
					oofloadGroupInfo.groupID,
					oofloadGroupInfo.groupName,
					oofloadGroupInfo.classifiedValue,
					oofloadGroupInfo.unclassifiedValue,
					oofloadGroupInfo.machineType));
			}

			return sb.ToString();

		}
    }
	//オフロードルール機器グループ登録用パラメータ
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class OffloadRuleMachineGroupUpdateParam
	{
		public Int16 sysID;					//システムID
		public List<OffloadRuleMachineGroupInfo> infoList = new List<OffloadRuleMachineGroupInfo>();
	}
	//機器変更（システム情報）
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class MachineChangeInfo
	{
		//変更要求
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class MachineChangeInfoReq
		{
			/// <summary>
			/// machineID names one machine and machineIdList serves the bulk form. Any of the flags
			/// below that are absent from a stream deserialize as false, and type as
			/// default(MachineType).
			/// </summary>
			public Int32 machineID;
			[OptionalField(VersionAdded = 3)]
			public bool autoDeleteForFlagZero;				//processFlagが0の場合は関連テーブルも自動的に削除する
															//true:自動的に削除する false:通常の処理。
			[OptionalField(VersionAdded = 4)]
			public List<int> machineIdList;					//一括処理用のmachineIDリスト
			[OptionalField(VersionAdded = 5)]
			public bool noPermCheck;						//バッチ取得 | 機器復帰で使用する。権限チェックをしない
			[OptionalField(VersionAdded = 5)]
			public bool setLastUpdate;						//バッチ取得 | 機器復帰で使用する。最終更新日用の更新フラグ。true:最終更新日を更新する。
			[OptionalField(VersionAdded = 5)]
			public bool setLastUpload;						//バッチ取得 | 機器復帰で使用する。最終アップロード日用の更新フラグ。true:最終アップロード日を更新する。
			[OptionalField(VersionAdded = 6)]
			public MachineType type;						//機器種別
		}
		//変更オプション
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class MachineChangeInfoOtp
		{
            /// <summary>
            /// Fills cameraHardwareInfo with five CameraHardwareInfo objects, each built from null
            /// and the same five-element array of nulls, so the array is non-null after new. A
            /// formatter that skips constructors instead restores the stored array, or null when
            /// the stream lacks the field.
            /// </summary>
            public MachineChangeInfoOtp()
            {
                string[] arrayString = new string[5];
                for(int i=0; i<5; i++)
                {
                    arrayString[i] = null;
                }
                cameraHardwareInfo = new CameraHardwareInfo[5];
                for(int i=0; i<cameraHardwareInfo.Length; i++)
                {
                    cameraHardwareInfo[i] = new CameraHardwareInfo(null, arrayString);
                }
                bwcCameraID = null;
                cameraID = null;
            }
			/// <summary>
			/// The flags and dates here are nullable, so each can be left unset independently of
			/// the rest.
			/// </summary>
			public Boolean? confirm;
			public string version;
			public Boolean? install;
			public string name;
			public string address;
			public string address2;
			public string ipAddress;
			public DateTime? lastUpdate;
			public string officer1;
			public string officer2;
			public string field1;
			public string field2;
			public string field3;
			public string field4;
			public string field5;
			public string recVersion;
			public string micVersion;
			public string biosCreateDate;
			public string cpVersion;
			public string sdCtrlVersion;
			public string serialNumber;
			public string model;
			public DateTime? lastUpload;
			public int? groupID;
			public Boolean? logCollection;
			public string hardUID;									// 固有のUIDと引き換える codeUID
			[OptionalField(VersionAdded = 3)]
			public int? validPeriodTime;							//フラグ条件の有効時間
			[OptionalField(VersionAdded = 3)]
			public int? addProcessFlag;								// 追加処理（条件)
			[OptionalField(VersionAdded = 3)]
			public int? delProcessFlag;								// 削除処理（条件)
			[OptionalField(VersionAdded = 4)]
			public int? processFlagVTime;							//フラグ条件の有効時間 
			[OptionalField(VersionAdded = 4)]
			public string comment;									//機器コメント
			[OptionalField(VersionAdded = 5)]
			public string vpuField5;								// 追加情報
			// （2014/10/03 カメラ毎ハードウエア　システム情報変更対応）
			[OptionalField(VersionAdded = 6)]
			private CameraHardwareInfo[] cameraHardwareInfo;		// カメラ情報
			[OptionalField(VersionAdded = 7)]
			public String bwcCameraID;								// BWCカメラID
			[OptionalField(VersionAdded = 7)]
			public String cameraID;									// AIカメラID
			/// <summary>
			/// No initializer, so hardwareStatus stays null unless assigned, unlike
			/// cameraHardwareInfo, which the constructor fills.
			/// </summary>
			[OptionalField(VersionAdded = 7)]
			public HardwareStatus hardwareStatus;					// ハードウェア状態情報


			/// <summary>
			/// Returns and replaces the private array by reference, so callers can swap it out or
			/// change its elements in place; the setter also accepts null.
			/// </summary>
			public CameraHardwareInfo[] CameraHardwareInfo
			{
				get { return cameraHardwareInfo; }
				set { cameraHardwareInfo = value; }
			}

		}

		/// <summary>
		/// Created inline, so code can set reqInfo.machineID and the optInfo fields directly after
		/// new MachineChangeInfo().
		/// </summary>
		public MachineChangeInfoReq reqInfo = new MachineChangeInfoReq();
		public MachineChangeInfoOtp optInfo = new MachineChangeInfoOtp();
    }
	
	// BWC用パラメータ HardwareStatus
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class HardwareStatus
	{
		public int? Charge { get; set; }						// バッテリー残量（%）
		public long? FreeSpace { get; set; }						// 未使用容量
		public int? Remain { get; set; }						// バッテリー残量（残りの撮影時間）
		public string TimeAdjustment { get; set; }			// 時刻調整中フラグ
		public long? TotalCapacity { get; set; }				// 総メモリ容量

		/// <summary>
		/// A plain int, so it reads 0 when never set, the same value as the first listed code.
		/// </summary>
		public int UploadingStatus { get; set; }			// カメラ状態		0：アップロード未実行　		1：アップロード完了
												//					2：アップロード実行中		3：アップロード停止中
												//					4：アップロード失敗


		// BWC SDフォーマット
		[OptionalField(VersionAdded = 2)]
		public SDFormat SdFormat;

		// SSD関連
		[OptionalField(VersionAdded = 3)]
		public bool SSDStatusUpdate;			// SSD状態更新フラグ
		[OptionalField(VersionAdded = 3)]
		public string SSDPassword;				// SSDPASS
		/// <summary>
		/// The apply state and both drive states are nullable, so a missing value stays distinct
		/// from every enum member.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		public SSDApplyStatus? SSDApplyStatus;	// SSD適用状態
		[OptionalField(VersionAdded = 3)]
		public SSDStatus? SSDStatus1;			// SSD１状態
		[OptionalField(VersionAdded = 3)]
		public SSDStatus? SSDStatus2;			// SSD２状態
	}
	// BES-1699 フィールドフォーマット機能
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SDFormat
	{
		/// <summary>
		/// Only MachineID is non-nullable; every other member can be left null.
		/// </summary>
		public int MachineID { get; set; }
		public int? Flag { get; set; }
		public String Result { get; set; }
		public int? Count { get; set; }
		public DateTime? DateBES { get; set; }
		public DateTime? DateBWC { get; set; }
		public String Ver { get; set; }

		/// <summary>
		/// Returns one line listing all seven properties, with null members shown empty; a fresh
		/// object with MachineID 3 gives "id=3, Flag=, Result=, Count=, DateBES=, DateBWC=, Ver=".
		/// </summary>
		public string toDebugString()
		{
			return string.Format("id={0}, Flag={1}, Result={2}, Count={3}, DateBES={4}, DateBWC={5}, Ver={6}", MachineID, Flag, Result, Count, DateBES, DateBWC, Ver);
		}
	}

	// （BESに機器グループ変更情報返却対応）
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class MachineGroupChangeInfo
	{
		//変更要求
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class MachineGroupChangeInfoReq
		{
			public Int32 groupID;
        }
		//変更オプション
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class MachineGroupChangeInfoOpt
		{
			public string name;
			public string note;

		}

		/// <summary>
		/// Same Req/Opt split as MachineChangeInfo: groupID names the group, and name and note
		/// travel in the option part.
		/// </summary>
		public MachineGroupChangeInfoReq reqInfo = new MachineGroupChangeInfoReq();
		public MachineGroupChangeInfoOpt optInfo = new MachineGroupChangeInfoOpt();
	}
}
