namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>ADSI 取得名前空間の定義</summary>
	public enum ADSIFilter
	{
		/// <summary>
		/// ユーザー
		/// </summary>
		user,
		/// <summary>
		/// グループ
		/// </summary>
		group
	}
}
