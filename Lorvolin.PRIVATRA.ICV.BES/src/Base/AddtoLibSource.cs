namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>Libraryのソース指定</summary>
	public enum AddtoLibSource
	{
		/// <summary>
		/// 未設定
		/// </summary>
		Nothing,
		/// <summary>
		/// 取り込み領域
		/// </summary>
		IngestArea,
		/// <summary>
		/// 外部メディア
		/// </summary>
		OutsideMedia,
		/// <summary>
		/// ディレクトリー直接
		/// </summary>
		DirectoryDirect
	}
}
