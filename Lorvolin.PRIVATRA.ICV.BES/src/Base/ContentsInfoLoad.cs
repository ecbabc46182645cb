namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>要素ロードビットマスク定義</summary>
	/// <remarks>コンテンツの必要な情報の取得下位構造体の取得をON/OFFする</remarks>
	public enum ContentsInfoLoad : uint
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing = 0,
		/// <summary>
		/// エンティティー
		/// </summary>
		Entity = 0x1,
		/// <summary>
		/// ファイル
		/// </summary>
		Files = 0x2,
		/// <summary>
		/// ブックマーク
		/// </summary>
		Bookmark = 0x4,
		/// <summary>
		/// オフィサー
		/// </summary>
		Officer = 0x8,
		/// <summary>
		/// イベント
		/// </summary>
		Event = 0x10,
		/// <summary>
		/// ファイル情報
		/// </summary>
		FileInfo = 0x20,
		/// <summary>
		/// ＧＰＩＯ
		/// </summary>
		GPIO = 0x40,
		/// <summary>
		/// ドライブ
		/// </summary>
		Drive = 0x100,
		/// <summary>
		/// ケースファイル
		/// </summary>
		CaseFile = 0x200,
		/// <summary>
		/// サムネイル
		/// </summary>
		Thumbnail = 0x400,

		/// <summary>Web版でのユーザーアクセス権限の確認</summary>
		IsUserPermission = 0x800,
		/// <summary> エビデンス </summary>
		Evidence = 0x1000,
		/// <summary>入力情報</summary>
		InputInfo = 0x2000,
		/// <summary> 映像ストリーミング情報 </summary>
		StreamInfo = 0x4000,

		/// <summary> プリセット情報 </summary>
		PresetInfo = 0x8000,
		/// <summary> パラメータ情報 </summary>
		Parameter = 0x10000,
		/// <summary> マージされたケースファイル </summary>
		MergedCaseFile = 0x20000,
		/// <summary>機器ログイン情報</summary>
		LoginInfo = 0x40000,
		/// <summary>[サーバー情報]ドライブ メニューからの取得専用</summary>
		AllDrive = 0x80000,
		/// <summary>ファイルの存在チェック</summary>
		FileExistence = 0x100000,
		/// <summary>[省略]オンラインステータス メニューからの取得専用</summary>
		OnlineStatus = 0x200000,
		/// <summary>[省略]ドライブ更新</summary>
		AllDriveEx = 0x400000,
		/// <summary>[省略]プライオリティーチェックありのドライブ取得</summary>
		AllDrivePriority = 0x800000,
		/// <summary>[省略]プライオリティーチェックありのドライブ更新</summary>
		AllDrivePriorityEx = 0x1000000,
		/// <summary>MP4のMetaInfo取得ビット</summary>
		MP4Info = 0x2000000,
		/// <summary>MP4FileをGetContentsされたときのLoad用</summary>
		MP4Files = 0x4000000,
		/// <summary>クリップ履歴要求</summary>
		ClipHistory = 0x8000000,
		/// <summary>MP4履歴要求</summary>
		MP4History = 0x10000000,
		/// <summary>[未使用]MP4ドライブ要求</summary>
		MP4Drive = 0x20000000,
		/// <summary>[未使用]MP4全ドライブ要求</summary>
		MP4AllDrive = 0x40000000,

		// Other names of the same items used by callers
		entity = Entity,
		File = Files,
		file = Files,
		Book = Bookmark,
		fileInfo = FileInfo,
		drive = Drive,
		DriveInfo = Drive,
		casefile = CaseFile,
		thumbnail = Thumbnail,
		evidenceInfo = Evidence,
		// the allocator's contents information: the entity and the recording times it counts retention from
		CONT_INFO = Entity | FileInfo,
		CONT_FILE = Files,
		CONT_DRIVE = Drive,
		CONT_PARAMETER = Parameter,
		RowIDInfo = Entity,
		ENTITY = Entity,
		EntityListToLoad = Entity,
		ContLoadBasic = Entity,
		pendingAllocate = Entity,
		BES_SVRC_CLEAN = Entity,
		LIST = Files,
		GetFile = Files,
		ContLoadFiles = Files,
		BES_SVRC_READ = Files,
		Drives = Drive,
		DRIVE = Drive,
		Directory = Drive,
		GetDriveInfo = Drive,
		ContLoadDrive = Drive,
		BES_SVRC_DRIVE_STORAGE = Drive,
		BES_SVRC_EXTERNAL_STORAGE = AllDrive,
		Parameters = Parameter,
		editHistory = ClipHistory,
		entityLinkRelations = CaseFile,
		excludeFile = FileExistence,
		CONT_MP4_DRIVE = MP4Drive,
		None = Nothing,
		MovieFile = Files,
		/// <summary>退避ファイルも含める(ファイルの存在チェックで使う)</summary>
		invalidFile = FileExistence,
		/// <summary>基本情報とファイル</summary>
		Values = Entity | Files,
		/// <summary>ケースファイルの操作権限(ケースファイルと共に取得)</summary>
		CaseFilePermission = 0x80,

		/// <summary> サムネイル以外の主な項目 </summary>
		AllNoThumbnail = ContentsInfoLoad.Entity |
						ContentsInfoLoad.Files |
						ContentsInfoLoad.Bookmark |
						ContentsInfoLoad.Officer |
						ContentsInfoLoad.Event |
						ContentsInfoLoad.FileInfo |
						ContentsInfoLoad.GPIO |
						ContentsInfoLoad.CaseFile |
						ContentsInfoLoad.IsUserPermission |
						ContentsInfoLoad.Evidence |
						ContentsInfoLoad.InputInfo |
						ContentsInfoLoad.StreamInfo |
						ContentsInfoLoad.PresetInfo |
						ContentsInfoLoad.Parameter |
						ContentsInfoLoad.LoginInfo |
						ContentsInfoLoad.AllDrive |
						ContentsInfoLoad.OnlineStatus |
						ContentsInfoLoad.MP4Info |
						ContentsInfoLoad.MP4Files |
						ContentsInfoLoad.ClipHistory |
						ContentsInfoLoad.MP4History,
		/// <summary>全項目を更新します。</summary>
		All = ContentsInfoLoad.Entity | ContentsInfoLoad.AllNoThumbnail | ContentsInfoLoad.Thumbnail
	}
}
