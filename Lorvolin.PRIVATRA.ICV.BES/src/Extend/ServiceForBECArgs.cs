namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// BEC用の引数情報基底クラス
	/// </summary>
	public class ServiceForBECArgs
	{
	}
}
