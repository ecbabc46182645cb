namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツのメタ情報フラグの種類</summary>
	public enum ContentsMetaKind
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing,
		/// <summary>
		/// ブックマーク
		/// </summary>
		Bookmark
	}
}
