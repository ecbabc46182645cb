/*
 * Serializable parameter for registering a terminal, split into reqInfo and optInfo. reqInfo holds
 * the required type, confirm flag and name, and optInfo holds the remaining details, most of them
 * nullable and marked as allowed to be null. Both parts are created by field initializers, so
 * callers of a new MachineSet can write into reqInfo and optInfo without a null check.
 * MachineSetOpt also exposes its camera hardware array through a property and fills it with five
 * entries in its constructor. Members tagged OptionalField with a VersionAdded number may be
 * missing from older serialized payloads and then keep their default values.
 */
using System;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>端末情報の登録用パラメータクラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineSet
    {
		/// <summary>登録情報(必須)</summary>
		public MachineSetReq reqInfo = new MachineSetReq();

		/// <summary>登録情報(COM)</summary>
		public MachineSetOpt optInfo = new MachineSetOpt();

		/// <summary>端末情報の登録用パラメータクラス(必須)</summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class MachineSetReq
		{
			/// <summary>端末の種類</summary>
			public MachineType type;

			/// <summary>切自間情報(認証ファイル)登録中かどうか</summary>
			public Boolean confirm;

			/// <summary>端末名</summary>
			public String name;

		}

		/// <summary>端末情報の登録用パラメータクラス(COM)</summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class MachineSetOpt
		{
			/// <summary>FESDK通信管理のインストール済がどうか</summary>
			//NULL可 2ttサポート
			public Boolean? install;

			/// <summary>バージョン</summary>
			//NULL可 2ttサポート
			public String version;

			/// <summary>localAddress</summary>
			//NULL可 2ttサポート
			public String address;

			/// <summary>localAddress2</summary>
			//NULL可 2ttサポート
			public String address2;

			/// <summary>機器から送信してきたIPアドレス</summary>
			//NULL可 2ttサポート
			public String ipAddress;

			/// <summary>データ最終更新時刻</summary>
			//NULL可 2ttサポート
			public DateTime? lastUpdate;

			/// <summary>将来拡張用出力情報1</summary>
			//NULL可 2ttサポート
			public String officer1;

			/// <summary>将来拡張用出力情報2</summary>
			//NULL可 2ttサポート
			public String officer2;

			/// <summary>拡張出力データ1（フルスペック対応機の場合はシリアル番号）</summary>
			//NULL可 2ttサポート
			public String field1;

			/// <summary>拡張出力データ2（フルスペック対応機の場合はモデル情報）</summary>
			//NULL可 2ttサポート
			public String field2;

			/// <summary>拡張出力データ3（フルスペック対応機の場合はNWINFO情報）</summary>
			//NULL可 2ttサポート
			public String field3;

			/// <summary>拡張出力データ4</summary>
			//NULL可 2ttサポート
			public String field4;

			/// <summary>拡張出力データ5</summary>
			//NULL可 2ttサポート
			public String field5;

			/// <summary>RecVer</summary>
			//NULL可 2ttサポート
			public String recVersion;

			/// <summary>MicVer</summary>
			//NULL可 2ttサポート
			public String micVersion;

			/// <summary>BIOSVer</summary>
			//NULL可 2ttサポート
			public String biosCreateDate;

			/// <summary>CPver</summary>
			//NULL可 2ttサポート
			public String cpVersion;

			/// <summary>SDCver</summary>
			//NULL可 2ttサポート
			public String sdCtrlVersion;

			/// <summary>RecSer</summary>
			//NULL可 2ttサポート
			public String serialNumber;

			/// <summary>RecModel</summary>
			//NULL可 2ttサポート
			public String model;

			/// <summary>LastUpload</summary>
			//NULL可 2ttサポート
			public DateTime? lastUpload;

			/// <summary>GroupID</summary>
			//NULL可 2ttサポート
			public Int32? groupID;

			/// <summary>ログ転送要求</summary>
			//NULL可 2ttサポート
			public Nullable<Boolean> logCollection;

			/// <summary>HardUID</summary>
			//NULL可 2ttサポート
			public String hardUID;

			/// <summary>端末証明書の有効期間</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
			public Nullable<Int32> validPeriodTime;

			/// <summary>機器へメッセージ送信（認証チェックエラーが出ている場合、電源OFF、ログ削除、録画データ削除を要求する）</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
			public Nullable<Int32> processFlag;

			/// <summary>機器へメッセージ送信（VPU未登録データの検出期間経過後、録画データを削除要求）</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
			public Nullable<Int32> processFlagVTime;

			/// <summary>変更前端末情報</summary>
			//NULL可 2ttサポート
			[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
			public String comment;

			/// <summary>モデルデータ拡張用予約項目（Streamingステータス）</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
			public String vpuField5;

			#region Back to back
			/// <summary>Cameraの構成情報</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 6)]
			private CameraHardwareInfo[] cameraHardwareInfo;
			/// <summary>Cameraの構成情報</summary>
			public CameraHardwareInfo[] CameraHardwareInfo
			{
				// Both the setter and the getter pass the array reference straight through, with
				// no copy and no checks.
				set
				{
					// Assigning null, or an array of another length, replaces the five entries
					// built by the constructor.
					cameraHardwareInfo = value;
				}
				get
				{
					// Callers get the live array, so changing an element changes this object.
					return cameraHardwareInfo;
				}
			}
			#endregion
			#region ファームウェアアップデート機能
			/// <summary>Camera 製造番号</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded= 7)]
			public string bwcCameraID;
			/// <summary>cameraIDHash</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded= 7)]
			public string cameraID;
			#endregion
			#region 機器管理強化
			/// <summary>ハードウェアの現在状態</summary>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 7)]
			public HardwareStatus hardwareStatus;
			#endregion
			#region インストールソフト
			/// <summary>機器に搭載されているソフトウェアのID</summary>
			///<remarks>mMachine.install_soft_id</remarks>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
			public SoftwareID softwareID;
			/// <summary>機器に搭載されているソフトウェア バージョン情報</summary>
			///<remarks>mMachine.software_ver</remarks>
			[System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
			public string softwareVer;
			#endregion
			/// <summary>
			/// Runs on normal construction only; a formatter that skips constructors would leave
			/// the camera array null for payloads that do not contain it.
			/// </summary>
			public MachineSetOpt()
			{
				#region Back to back
				// A single five-element array of nulls is created once, and that same instance is
				// passed to all five entries.
				string[] cameraID = new string[5];
				for (int i = 0; i < 5; i++) cameraID[i] = null;
				// These five entries are what CameraHardwareInfo returns until a caller assigns a
				// different array.
				cameraHardwareInfo = new CameraHardwareInfo[5];
				// The loop bound comes from Length, so changing the size above changes how many
				// entries are built.
				for (int i = 0; i < cameraHardwareInfo.Length; ++i)
					cameraHardwareInfo[i] = new CameraHardwareInfo(default(int?), cameraID);
				#endregion
				#region ファームウェアアップデート機能
				// Both firmware update IDs start null, the same value they would have without
				// these lines, so callers must assign them explicitly.
				this.bwcCameraID = null;
				this.cameraID = null;
				#endregion
			}
		}

	}
}
