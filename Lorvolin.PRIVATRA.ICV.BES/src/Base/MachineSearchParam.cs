/*
 * Serializable set of search conditions for terminal records, mirroring the record's fields with
 * nullable types so each condition can be left unset, plus a string collation mode and several
 * flags. Most members default to null or false, but bwcFiltering starts true and becUserId starts
 * -1 through field initializers. Those initializers run only when the object is constructed. A
 * formatter that skips constructors would therefore give an older payload without these fields
 * false and 0 instead.
 */
using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>端末情報の検索条件クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineSearchParam
    {
		/// <summary>システムID 2ttサポート</summary>
		public Nullable<Int16> sysID;

		/// <summary>端末ID</summary>
		public Nullable<Int32> machineID;

		/// <summary>端末の種類</summary>
		public Nullable<MachineType> type;

		/// <summary>FESDK通信管理のインストール済がどうか</summary>
		public Nullable<Boolean> install;

		/// <summary>切自間情報(認証ファイル)登録中かどうか</summary>
		public Nullable<Boolean> confirm;

		/// <summary>バージョン</summary>
		public String version;

		/// <summary>端末名</summary>
		public String name;

		/// <summary>localAddress</summary>
		public String address;

		/// <summary>localAddress2</summary>
		public String address2;

		/// <summary>機器から送信してきたIPアドレス</summary>
		public String ipAddress;

		/// <summary>データ最終更新時刻</summary>
		public Nullable<DateTime> lastUpdate;

		/// <summary>将来拡張用出力情報1</summary>
		public String officer1;

		/// <summary>将来拡張用出力情報2</summary>
		public String officer2;

		/// <summary>拡張出力データ1（フルスペック対応機の場合はシリアル番号）</summary>
		public String field1;

		/// <summary>拡張出力データ2（フルスペック対応機の場合はモデル情報）</summary>
		public String field2;

		/// <summary>拡張出力データ3（フルスペック対応機の場合はNWINFO情報）</summary>
		public String field3;

		/// <summary>拡張出力データ4</summary>
		public String field4;

		/// <summary>拡張出力データ5</summary>
		public String field5;

		/// <summary>RecVer</summary>
		public String recVersion;

		/// <summary>MicVer</summary>
		public String micVersion;

		/// <summary>BIOSVer</summary>
		public String biosCreateDate;

		/// <summary>CPver</summary>
		public String cpVersion;

		/// <summary>SDCver</summary>
		public String sdCtrlVersion;

		/// <summary>RecSer</summary>
		public String serialNumber;

		/// <summary>RecModel</summary>
		public String model;

		/// <summary>GroupID</summary>
		public Int32? groupID;

		/// <summary>ログ転送要求</summary>
		public Nullable<Boolean> logCollection;

		/// <summary>HardUID</summary>
		public String hardUID;

		/// <summary>文字列の照合方法（中間一致 など）</summary>
		public StringCollate collate;

		/// <summary>端末証明書の有効期間</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
		public Nullable<Boolean> validPeriodTimeEnable;

		/// <summary>端末へメッセージ送信（認証チェックエラーが出ている場合、電源OFF、ログ削除、録画データ削除を要求する）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
		public Nullable<Int32> processFlag;

		/// <summary>機器へメッセージ送信（VPU未登録データの検出期間経過後、録画データを削除要求）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public Nullable<Boolean> processFlagVTimeEnable;

		/// <summary>変更前端末情報</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		public String comment;

		/// <summary>InstallSoft(機器に搭載されているソフトウェアのIDよりフィルタ)</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 5)]
		public Nullable<Int32> installSoftID;

		/// <summary>Streaming用BECからの要求かどうか</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 6)]
		public Nullable<Boolean> becForStreaming;

		#region ファームウェアアップデート機能
		/// <summary>Camera 製造番号</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 7)]
		public string cameraID;
		/// <summary>BWCに対するフィルタ機能を動かすかどうか</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 7)]
		public bool bwcFiltering = true;
		#endregion
		#region BECuserID更新抑制
		/// <summary>
		/// Defaults to -1 rather than int's 0, so a freshly built parameter carries -1 unless the
		/// caller assigns another value; it was added at version 8 together with
		/// boStreamingRuleSearch.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
		public int becUserId = -1;
		#endregion
		/// <summary>Streamingに利用するBECかどうか（becuserid集計に利用する）</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 8)]
		public bool boStreamingRuleSearch;
		#region getVPUConfig対応
		/// <summary>
		/// getVPUconfigを取得したかどうか
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 9)]
		public bool boWithGetVPUConfigCount;
		#endregion
		#region 監査対応 getSDFormat対応
		/// <summary>監査ログ対象処理（SDフォーマット）に対応するためのフラグ</summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 10)]
		public bool boWithGetSDFormat = false;
		/// <summary>
		/// Added in the same version as boWithGetSDFormat and, like it, false unless the caller
		/// sets it.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 10)]
		public bool sameOldSerial = false;
		#endregion
		/// <summary>
		/// Field initializers such as bwcFiltering = true and becUserId = -1 have already run by
		/// the time this body executes; collate has no initializer and holds its type's default.
		/// </summary>
		public MachineSearchParam()
		{
			#region ファームウェアアップデート機能
			// Leaves cameraID null, the same value a string field has without this line.
			this.cameraID = null;
			#endregion
		}
	}
}
