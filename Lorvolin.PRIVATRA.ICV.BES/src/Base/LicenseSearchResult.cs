using System;
using Lorvolin.PRIVATRA.ICV.BES.License;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>ライセンスViewの戻り値</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class LicenseSearchResult
	{
		/// <summary>
		/// インストールされているライセンスの情報
		/// </summary>
		public License.LicenseInfo licenseInfo;		
	}
}
