/*
 * Serializable record describing one terminal as returned by a lookup: identifiers, versions,
 * camera details, timestamps, group and status flags, plus camera hardware and firmware lookup
 * data exposed through two properties. Fields tagged OptionalField with a VersionAdded number may
 * be absent from older serialized payloads, and a formatter honoring that attribute leaves them at
 * their default instead of failing. The constructor pre-fills the camera hardware array, so a
 * newly built instance never starts with it null. A formatter that skips constructors, as
 * BinaryFormatter does, would keep that array null when the payload lacks it.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// 端末情報の戻り値用クラス
	/// </summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineDetailInfo
	{
		/// <summary>システムID 2ttサポート</summary>
		public Int16 sysID;

		/// <summary>端末ID</summary>
		public Int32 machineID;

		/// <summary>端末の種類</summary>
		public MachineType type;

		/// <summary>バージョン</summary>
		public String version;

		/// <summary>切自間情報(認証ファイル)登録中かどうか</summary>
		public Boolean confirm;

		/// <summary> FESDK通信管理のインストール済がどうか</summary>
		public Nullable<Boolean> install;

		/// <summary>端末名</summary>
		public String name;

		/// <summary>BECの場合：取得したBECが保持していたローカル情報1</summary>
		public String address;
		/// <summary>BECの場合：取得したBECが保持していたローカル情報2</summary>
		public String address2;
		/// <summary>機器から送信してきたIPアドレス</summary>
		public String ipAddress;

		/// <summary>データ最終更新時刻</summary>
		public Nullable<DateTime> lastUpdate;

		/// <summary>将来拡張用出力情報1</summary>
		public String officer1;
		/// <summary>将来拡張用出力情報2</summary>
		public String officer2;

		/// <summary>拡張出力データ1</summary>
		public String field1;
		/// <summary>拡張出力データ2</summary>
		public String field2;
		/// <summary>拡張出力データ3</summary>
		public String field3;
		/// <summary>拡張出力データ4</summary>
		public String field4;
		/// <summary>拡張出力データ5</summary>
		public String field5;

		/// <summary>記録ファイル取得カメラのファームウェアバージョン</summary>
		public String recVersion;
		/// <summary>記録ファイル取得カメラのマイコンバージョン</summary>
		public String micVersion;
		/// <summary>記録ファイル取得カメラのBIOS作成年月日</summary>
		public String biosCreateDate;
		/// <summary>記録ファイル取得カメラのCPバージョン</summary>
		public String cpVersion;
		/// <summary>記録ファイル取得カメラのSDCONTENTバージョン</summary>
		public String sdCtrlVersion;
		/// <summary>記録ファイル取得カメラのシリアルID</summary>
		public String serialNumber;
		/// <summary>記録ファイル取得カメラのモデル名</summary>
		public String model;

		/// <summary>最終アップロード実施時刻</summary>
		public Nullable<DateTime> lastUpload;

		/// <summary>グループID(未登録はnull)</summary>
		public Nullable<Int32> groupID;

		/// <summary>登録日</summary>
		public DateTime insertDate;

		/// <summary>ログ転送要求</summary>
		public Nullable<Boolean> logCollection;

		/// <summary>HardUID</summary>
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
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public String comment;

		/// <summary>モデルデータ拡張用予約項目（Streamingステータス）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
		public String vpuField5;

		/// <summary>対象機器が使用しているソフトウェアのインストール情報</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 6)]
		public InstallSearchResult.InstallDetailInfo installSoft;

		#region Back to back
		/// <summary>Cameraの構成情報</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 7)]
		private CameraHardwareInfo[] cameraHardwareInfo;
		/// <summary>ファームウェアの検索結果</summary>
		private InstallCameraFwSearchResult installCameraFw;
		#endregion

		#region ファームウェアアップデート機能
		/// <summary>Camera 製造番号</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=8)]
		public string bwcCameraID;
		/// <summary>cameraIDHash</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded=8)]
		public string cameraID;
		#endregion
		#region 機器管理強化
		/// <summary>ハードウェアの現在状態</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
		public HardwareStatus hardwareStatus;
		#endregion
		#region getVPUConfig対応
		/// <summary>
		/// getVPUconfigを取得したカウント
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 9)]
		public int vpuConfigCount;
		#endregion
		/// <summary>
		/// Runs before any caller assignment, so the five camera entries exist even if the caller
		/// never sets CameraHardwareInfo.
		/// </summary>
		public MachineDetailInfo()
		{
			#region Back to back
			// One five-element array of nulls is built here, and that same instance is handed to
			// every CameraHardwareInfo created below.
			string[] cameraID = new string[5];
			for (int i = 0; i < 5; i++) cameraID[i] = null;
			// The array size, fixed at five, drives the loop below through Length, so changing it
			// here changes how many entries are created.
			cameraHardwareInfo = new CameraHardwareInfo[5];
			// Each entry gets a null int? as its first argument together with the shared camera ID
			// array.
			for (int i = 0; i < cameraHardwareInfo.Length; ++i)
				cameraHardwareInfo[i] = new CameraHardwareInfo(default(int?), cameraID);
			#endregion
			#region ファームウェアアップデート機能
			// Both firmware update IDs start null, the same value a string field has without any
			// assignment.
			this.bwcCameraID = null;
			this.cameraID = null;
			#endregion
		}
		/// <summary>
		/// Back to backを含めたCamera情報データ
		/// </summary>
		public CameraHardwareInfo[] CameraHardwareInfo
		{
			set
			{
				// Stores the caller's array reference as is, with no length or null check, so
				// assigning null or a shorter array replaces the five pre-built entries.
				cameraHardwareInfo = value;
			}
			get
			{
				// Returns the stored reference, so a caller editing an element changes this
				// object's data.
				return cameraHardwareInfo;
			}
		}
		/// <summary>
		/// Backed by a field with no initializer that the constructor leaves unset, so this is null
		/// until assigned; unlike the camera array, that field carries no OptionalField attribute.
		/// </summary>
		public InstallCameraFwSearchResult InstallCameraFw
		{
			set
			{
				// Stores the reference without copying or validation.
				installCameraFw = value;
			}
			get
			{
				return installCameraFw;
			}
		}
		/// <summary>BWCに紐づくファームウェア情報検索結果</summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class InstallCameraFwSearchResult
		{
			/// <summary>ファームウェア情報リスト</summary>
			public List<InstallCameraFwDetailInfo> info = new List<InstallCameraFwDetailInfo>();
		}
	}
}
