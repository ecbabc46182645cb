namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>情報の更新項目定義</summary>
	public enum ContentsItem
	{
		/// <summary>ファイルの更新</summary>
		Files = 1,
		/// <summary>ブックマーク更新</summary>
		Bookmark,
		/// <summary>Officer更新</summary>
		Officer,
		/// <summary>ファイル情報 更新</summary>
		FileInfo,
		/// <summary>Events更新</summary>
		Events,
		/// <summary>ＧＰＩＯ 更新</summary>
		GPIO,
		/// <summary>ケースファイル 更新</summary>
		CaseFile
	}
}
