namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのファイル種別</summary>
	public enum ContentsFileKind
	{
		/// <summary>
		/// 未設定
		/// </summary>
		Nothing,
		/// <summary>
		/// メタファイル
		/// </summary>
		MetaFile,
		/// <summary>
		/// AVファイル
		/// </summary>
		AvFile,
		/// <summary>
		/// ブックマーク
		/// </summary>
		Bookmark,
		/// <summary>
		/// スナップショット
		/// </summary>
		Snapshot,
		/// <summary>
		/// サムネイル
		/// </summary>
		Thumbnail,
		/// <summary>
		/// WCAMファイル
		/// </summary>
		WCAMFile,
		/// <summary>
		/// ほか
		/// </summary>
		ElseFile = 99,
		/// <summary>
		/// MP4ファイル
		/// </summary>
		MP4 = 7,
		/// <summary>
		/// 字幕(VTT)ファイル
		/// </summary>
		VTT = 8
	}
}
