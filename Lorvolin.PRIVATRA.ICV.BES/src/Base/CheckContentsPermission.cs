namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>CheckContentsPermission定義</summary>
	public enum CheckContentsPermission
	{
		/// <summary>
		/// アクセス
		/// </summary>
		Access = 0x1
	}
}
