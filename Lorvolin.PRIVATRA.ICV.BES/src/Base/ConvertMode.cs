namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>変換モード</summary>
	public enum ConvertMode
	{
		/// <summary>
		/// ＷＭＶモード
		/// </summary>
		wmvMode,
		/// <summary>
		/// ＷＭＡ_３２Ｋモード
		/// </summary>
		wmaMode_32K,
		/// <summary>
		/// ＷＭＡ_４８Ｋモード
		/// </summary>
		wmaMode_48K,
		/// <summary>
		/// ＷＭＡ_６４Ｋモード
		/// </summary>
		wmaMode_64K,
		/// <summary>
		/// ＷＭＡ_９６Ｋモード
		/// </summary>
		wmaMode_96K,
		/// <summary>
		/// ＷＭＡ_１２８Ｋモード
		/// </summary>
		wmaMode_128K,
		/// <summary>
		/// ＯＳＤ表示モード
		/// </summary>
		osdShow
	}
}
