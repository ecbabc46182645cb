namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// コンテンツ内のブックマークで使用するタイプ
	/// タイプ毎で使用する入力値が異なる場合があり、誤設定で異常になる場合があります。
	/// </summary>
	public enum ContentsBookmarkKind
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing,
		/// <summary>
		/// ブックマーク
		/// </summary>
		Bookmark,
		/// <summary>
		/// Classify
		/// </summary>
		Classify,
		/// <summary>
		/// スナップショット
		/// </summary>
		Snapshot
	}
}
