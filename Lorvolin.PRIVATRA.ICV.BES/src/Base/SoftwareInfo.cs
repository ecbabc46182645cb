/*
 * Serializable requests and results for registering software, its released versions and
 * per-machine install state. Each operation has its own type: Set and Unreg register or remove an
 * entry, SearchParam and SearchResult query it. SoftwareReleasedChangeInfo, InstallSet and
 * InstallChangeInfo split a key part (Req) from an option part (Opt). The key grows with the
 * level: a software id alone for software, software id plus version for a release, and machine id
 * plus software id for an install. OptionalField marks members a stream may lack, and those
 * deserialize to their type default because formatter deserialization runs no field initializer.
 */
using System;
using System.Collections.Generic;

// @C2本開発 ここから
using System.Runtime.Serialization;
// @C2本開発 ここまで

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareSet
	{
		// ：ソフト管理ID
		public SoftwareID softwareID;
		// ：ソフト名
		public string name;
	}

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareUnreg
	{
		// ：ソフト管理ID
		public SoftwareID softwareID;
	}

	/// <summary>
	/// Keys a release by softwareID and version and adds where its module is stored. updateDate is
	/// optional and nullable, so it is null when absent.
	/// </summary>
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareReleasedSet
	{
		// ：ソフト管理ID
		public SoftwareID softwareID;
		// ：リリース版数
		public string version;
		// ：格納パス
		public string modulePath;
		// ：コメント
		public string comment;
		// ：更新日
        [OptionalField(VersionAdded = 4)]
        public DateTime? updateDate;
	}

	/// <summary>
	/// Keys the release to remove by the same softwareID and version pair used to register it, with
	/// no path or comment.
	/// </summary>
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareReleasedUnreg
	{
		// ：ソフト管理ID
		public SoftwareID softwareID;
		// ：リリース版数
		public string version;
	}

	/// <summary>
	/// sysID and softwareID are nullable, so a search may leave either unset. collate has no
	/// initializer and starts at default(StringCollate).
	/// </summary>
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareSearchParam
    {
		public Int16? sysID;
		public SoftwareID? softwareID;
		public string name;
        public StringCollate collate;
    }

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareSearchResult
	{
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class SoftwareDetailInfo
		{
			// ：システムＩＤ
			public Int16 sysID;
			// ：ソフト管理ＩＤ
			public SoftwareID softwareID;
			// ：ソフト名
			public string name;
			// ：登録日時
			public DateTime insertDate;
		}

		public List<SoftwareDetailInfo> info = new List<SoftwareDetailInfo>();
	}

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareReleasedSearchParam
	{
		public Int16? sysID;
		public SoftwareID? softwareID;
		public string version;
		/// <summary>
		/// Spelled moduleuPath here, while the set, result and change types use modulePath, so code
		/// copying between them must name each field exactly as declared.
		/// </summary>
		public string moduleuPath;
		public string comment;
        public StringCollate collate;
    }

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareReleasedSearchResult
	{
		[Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class SoftwareReleasedDetailInfo
		{
			// ：システムＩＤ
			public Int16 sysID;
			// ：ソフト管理ＩＤ
			public SoftwareID softwareID;
			// ：リリース版数
			public string version;
			// ：格納パス
			public string modulePath;
			// ：コメント
			public string comment;
			// ：登録日時
			public DateTime insertDate;
			// ：更新日
            [OptionalField(VersionAdded = 4)]
            public DateTime? updateDate;
			// ：ハッシュ値
            [OptionalField(VersionAdded = 5)]
            public string hash;
        }

        // BES-996　バッチ取得対応
        [OptionalField(VersionAdded = 2)]
        public bool IsSupportMk25;

        // カメラプログラム更新
        [OptionalField(VersionAdded = 3)]
        public bool IsSupportCameraUpdate;

		// 連続更新対応
        [OptionalField(VersionAdded = 4)]
        public bool IsSupportBatchUpdate;

		// BWC Mk03.0
        [OptionalField(VersionAdded = 5)]
        public bool IsSupportBwcMk30;

		// BWC Mk04.0
        [OptionalField(VersionAdded = 6)]
        public bool IsSupportBwcMk40;

		// Mk4.0
        [OptionalField(VersionAdded = 7)]
        public bool IsSupportMk40;

		/// <summary>
		/// Starts empty when built with new. The IsSupport flags declared above are optional
		/// booleans, so each reads false from a stream that lacks it.
		/// </summary>
		public List<SoftwareReleasedDetailInfo> info = new List<SoftwareReleasedDetailInfo>();
	}

	// @C1本開発 ＲＡＤ１対応
	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class UpdateModuleParam
	{
		// ：ソフト管理ID
		public SoftwareID softwareID;
		// ：リリース版数
		public string version;
		// ：ローカルパス
		public string localPath;
		// ：上書きフラグ
		public bool overWrite;
    }

    /// <summary>
    /// Pairs the key softwareID with name in one flat object, without the Req/Opt split the release
    /// and install change types use.
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareChangeInfo
    {
        // ：ソフト管理ID
        public SoftwareID softwareID;
        // ：ソフト名
        public string name;
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SoftwareReleasedChangeInfo
    {
        /// <summary>
        /// version here is part of the key, while the Opt part has a separate newVersion field, so
        /// the two are kept apart.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class SoftwareReleasedChangeInfoReq
        {
            // ソフト管理ID
            public SoftwareID softwareID;
            // リリース版数
            public string version;
        }

        /// <summary>
        /// noMakeParam_Hash is a plain bool, so it is false unless set, including when read from a
        /// stream that lacks it.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class SoftwareReleasedChangeInfoOpt
        {
            // ：リリース版数
            public string newVersion;
            // ：格納パス
            public string modulePath;
            // ：コメント
            public string comment;
			// ：更新日
            [OptionalField(VersionAdded = 4)]
            public DateTime? updateDate;
			// ：ハッシュ値
            [OptionalField(VersionAdded = 5)]
            public string hash;
			// ：ハッシュ作成不要フラグ
            [OptionalField(VersionAdded = 5)]
            public bool noMakeParam_Hash;
        }

        public SoftwareReleasedChangeInfoReq reqInfo = new SoftwareReleasedChangeInfoReq();
        public SoftwareReleasedChangeInfoOpt optInfo = new SoftwareReleasedChangeInfoOpt();
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallSet
    {
        /// <summary>
        /// machineID and softwareID together form the key of one install row; InstallDel and
        /// InstallChangeInfoReq use the same pair.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class InstallSetReq
        {
            //パーマキー
            public Int32 machineID; // 機器ID
            public SoftwareID softwareID; // ソフト管理ID
        }

        /// <summary>
        /// Every option is nullable or a string, so each can be left unset apart from the rest.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class InstallSetOpt
        {
            // ：インストール対象
            public Boolean? install;
            // ：現在版数
            public string version;
            // ：新規版数
            public string newVersion;
            // ：状態
            public InstallStatus? status;
            // ：最終更新
            public DateTime? lastUpdate;
			// ：処理
            [OptionalField(VersionAdded = 4)]
            public string installComment;
		}

        public InstallSet.InstallSetReq reqInfo = new InstallSet.InstallSetReq();
        public InstallSet.InstallSetOpt optInfo = new InstallSet.InstallSetOpt();
    }

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallDel
    {
        public Int32 machineID; // 機器ID
        public SoftwareID softwareID; // ソフト管理ID
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallChangeInfo
    {
        /// <summary>
        /// Extends the same machine and software key with a bulk machineIdList and four booleans,
        /// which are false unless set and also false from a stream that lacks them.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class InstallChangeInfoReq
        {
            //パーマキー
            public Int32 machineID; // 機器ID
            public SoftwareID softwareID; // ソフト管理ID
			[OptionalField(VersionAdded = 2)]
			public List<int> machineIdList;			// 一括処理用のmachineIDリスト
			[OptionalField(VersionAdded = 3)]
			public bool noPermCheck;					// バッチ更新で使用する。権限チェックをしない
            [OptionalField(VersionAdded = 3)]
            public bool setLastUpdate;					// 最終更新日の更新フラグ
            [OptionalField(VersionAdded = 3)]
            public bool setInstallDate;					// インストール日時の更新フラグ
            [OptionalField(VersionAdded = 3)]
            public bool boCreateComment;				// IPROの場合は未インストール生成時までにすでに以前の情報がわかるので処理コメントをセットする
        }

        /// <summary>
        /// Carries both newVersion and version, alongside nullable install, status, dates and
        /// valid, each of which can be left unset.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class InstallChangeInfoOpt
        {
            // ：新規版数
            public string newVersion;
            // ：現在版数
            public string version;
            // ：インストール対象
            public Boolean? install;
            // ：最終更新
            public DateTime? lastUpdate;
            // ：状態
            public InstallStatus? status;
            // ：インストール日時
            public DateTime? installDate;
			// ：処理
            [OptionalField(VersionAdded = 4)]
            public string installComment;
            // ：valid
            [OptionalField(VersionAdded = 5)]
            public Boolean? valid;
        }

        public InstallChangeInfo.InstallChangeInfoReq reqInfo = new InstallChangeInfo.InstallChangeInfoReq();
        public InstallChangeInfo.InstallChangeInfoOpt optInfo = new InstallChangeInfo.InstallChangeInfoOpt();
    }

	[Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallSearchParam
    {
        /// <summary>
        /// The key filters sysID, machineID and softwareID are all nullable, so a search can leave
        /// any of them open.
        /// </summary>
        public Int16? sysID;
        public Int32? machineID; // 機器ID
        public SoftwareID? softwareID; // ソフト管理ID
		public string version;
		public string newVersion;
		public Boolean? install;
		public DateTime? lastUpdate;
		public InstallStatus? status;
		public DateTime? installDate;
		[OptionalField(VersionAdded = 4)]
		public string installComment;

        /// <summary>
        /// Initialized to GeneralCS only when the object is built with new; a stream that lacks the
        /// field gives default(StringCollate), since formatter deserialization runs no initializer.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
		public StringCollate collate = StringCollate.GeneralCS;
    }

    [Serializable]
    [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class InstallSearchResult
    {
        [Serializable]
        [System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
        public class InstallDetailInfo
        {
            public Int16 sysID;
            public Int32 machineID; // 機器ID
            public SoftwareID softwareID; // ソフト管理ID
			public string version;
			public string newVersion;
			public Boolean? install;
			public DateTime? lastUpdate;
			public InstallStatus? status;
			/// <summary>
			/// Plain DateTime here, while InstallChangeInfoOpt and InstallSearchParam use
			/// DateTime?, so this row cannot hold null and an unset value is DateTime.MinValue.
			/// </summary>
			public DateTime installDate;
            [OptionalField(VersionAdded = 4)]
            public string installComment;
            [OptionalField(VersionAdded = 5)]
            public string hardwareName;
			public bool? confirm;					// 確認中フラグ
        }

        public List<InstallDetailInfo> info = new List<InstallDetailInfo>();
    }
}
