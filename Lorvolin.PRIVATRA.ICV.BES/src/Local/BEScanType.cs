namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	/// <summary>
	/// 取込対象の種別
	/// </summary>
	public enum BEScanType
	{
		FE		= 0,
		VPU		= 1,
		BWC		= 2,
	}
}
