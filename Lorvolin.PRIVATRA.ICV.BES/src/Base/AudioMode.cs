namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>AudioFormat定義</summary>
	public enum AudioMode
	{
		/// <summary>
		/// LRモード
		/// </summary>
		LRMode = 1,
		/// <summary>
		/// マルチモード
		/// </summary>
		MultiMode
	}
}
