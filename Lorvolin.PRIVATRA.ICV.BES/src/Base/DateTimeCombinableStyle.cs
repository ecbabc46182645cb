namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>日時の文字列を作る際の結合型</summary>
	public enum DateTimeCombinableStyle
	{
		/// <summary>
		/// YY-MM-DD／HH:MM:SS
		/// </summary>
		ISO,
		/// <summary>
		/// MM/DD/YY HH:MM:SS
		/// </summary>
		USA
	}
}
