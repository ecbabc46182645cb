using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>ライセンスのViewの検索条件格納用</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class LicenseSearchParam
	{
	}
}
