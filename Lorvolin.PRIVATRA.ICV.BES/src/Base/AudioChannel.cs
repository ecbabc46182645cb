namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>オーディオチャンネル定義</summary>
	public enum AudioChannel
	{
		/// <summary>
		/// 単チャンネル
		/// </summary>
		None = 0,
		/// <summary>
		/// １ｃｈ
		/// </summary>
		CH1 = 1,
		/// <summary>
		/// ２ｃｈ
		/// </summary>
		CH2 = 2,

		/// <summary>
		/// ３ｃｈ
		/// </summary>
		CH3 = 4,
		/// <summary>
		/// ４ｃｈ
		/// </summary>
		CH4 = 8,
		/// <summary>
		/// ５ｃｈ
		/// </summary>
		CH5 = 16,
		/// <summary>
		/// ６ｃｈ
		/// </summary>
		CH6 = 32,
		/// <summary>
		/// ７ｃｈ
		/// </summary>
		CH7 = 64,
	}
}
