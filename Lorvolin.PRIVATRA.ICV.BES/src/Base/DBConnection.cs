namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>DB データベースの接続ステータス</summary>
	public enum DBConnection
	{
		/// <summary>
		/// 未設定
		/// </summary>
		Nothing,
		/// <summary>
		/// クローズ
		/// </summary>
		Close,
		/// <summary>
		/// オープン
		/// </summary>
		Open,
		/// <summary>
		/// ブロークン
		/// </summary>
		Broken
	}
}
