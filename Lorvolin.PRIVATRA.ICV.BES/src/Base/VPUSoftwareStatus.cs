namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>VPU software state sent in HardwareInfo.option</summary>
	public enum VPUSoftwareStatus
	{
		/// <summary>
		/// The request names the VPU configuration file (Ver19 or later VPU)
		/// </summary>
		OK = 1
	}
}
