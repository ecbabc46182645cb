namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// Library登録時の重複チェックのキー設定
	/// </summary>
	public enum AddtoLibCheck
	{
		/// <summary>
		/// 未設定
		/// </summary>
		Nothing = 0,
		/// <summary>
		/// Key1 = BookFlag
		/// </summary>
		Key1 = 0x1,
		/// <summary>
		/// Key2 = TimeStamp
		/// </summary>
		Key2 = 0x2,
		/// <summary>
		/// Key3 = CheckSum
		/// </summary>
		Key3 = 0x4,
		/// <summary>
		/// FileName
		/// </summary>
		FileName = 0x8,
		/// <summary>
		/// ファイルサイズ
		/// </summary>
		FileSize = 0x10,

		/// <summary>
		/// 全てをTrue
		/// </summary>
		All = AddtoLibCheck.Nothing | AddtoLibCheck.Key1 | AddtoLibCheck.Key2 | AddtoLibCheck.Key3 | AddtoLibCheck.FileName | AddtoLibCheck.FileSize,
		/// <summary>
		/// ファイルサイズを除く全てをTrue
		/// </summary>
		AllExFileSize = AddtoLibCheck.Nothing | AddtoLibCheck.Key1 | AddtoLibCheck.Key2 | AddtoLibCheck.Key3 | AddtoLibCheck.FileName,
		/// <summary>
		/// 動画の場合はKey1とKey2のみ
		/// </summary>
		Video = AddtoLibCheck.Nothing | AddtoLibCheck.Key1 | AddtoLibCheck.Key2,

		/// <summary>
		/// Key1,2,3
		/// </summary>
		AllKeys = AddtoLibCheck.Key1 | AddtoLibCheck.Key2 | AddtoLibCheck.Key3
		,
		// The names IntegrityChecker uses for the same flags
		NONE = Nothing,
		FLAG_KEY1 = Key1,
		FLAG_KEY2 = Key2,
		FLAG_KEY3 = Key3,
		FLAG_CHECKFILE = FileName,
		FLAG_CHECKFILESIZE = FileSize,
		// 映像検証(VideoVerify)で確かめる項目
		/// <summary>形式</summary>
		Format = 0x20,
		/// <summary>ファイルの存在</summary>
		FileExistence = 0x40,
		/// <summary>ハッシュ値</summary>
		HashValue = 0x80,
		/// <summary>再生できるか</summary>
		Playback = 0x100,
		/// <summary>マニフェストによるブックマーク</summary>
		BookmarkByManifest = 0x200
	}
}
