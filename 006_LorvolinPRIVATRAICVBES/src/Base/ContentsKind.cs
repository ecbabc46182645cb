namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>コンテンツの種類</summary>
	public enum ContentsKind
	{
		/// <summary>
		/// ヌル
		/// </summary>
		Nothing,
		/// <summary>
		/// AVコンテンツ
		/// </summary>
		AVContents,
		/// <summary>
		/// エルスコンテンツ
		/// </summary>
		ElseContents,
		/// <summary>
		/// WCAMコンテンツ
		/// </summary>
		WCAMContents,
		/// <summary>
		/// Mk-3コンテンツ
		/// </summary>
		Mk3Contents,

		/// <summary>
		/// BWC2
		/// </summary>
		Bwc2Contents,
		/// <summary>
		/// フィスクドセキュリティー
		/// </summary>
		FixedSecurityContents,
		/// <summary>
		/// MP4コンテンツ
		/// </summary>
		MP4Contents,
		/// <summary>
		/// Mk-3B 無線
		/// </summary>
		Bwc4Contents,
		/// <summary>
		/// Mk-4
		/// </summary>
		Mk4Contents
	}
}
