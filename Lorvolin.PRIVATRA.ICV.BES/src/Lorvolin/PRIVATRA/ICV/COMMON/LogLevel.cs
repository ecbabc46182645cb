namespace Lorvolin.PRIVATRA.ICV.COMMON
{
	/// <summary>
	/// ログレベル
	/// </summary>
	public enum LogLevel : int
	{
		/// <summary>
		/// Higher values are not "more severe": each value is a kind of log entry, and LL_NON (0)
		/// means none.
		/// </summary>
		LL_NON			= 0,
		LL_USER			= 1,
		LL_AUTO			= 2,
		LL_ERROR		= 3,
		LL_EXCEPT		= 4,
		LL_EXTEND		= 5,
		LL_PROC			= 6,
		USER			= LL_USER,	// FE の書き方
	}
}
