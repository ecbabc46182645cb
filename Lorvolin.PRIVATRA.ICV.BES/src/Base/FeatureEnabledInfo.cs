using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>Storageの機能の使用可否</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class FeatureEnabledInfo
	{
		/// <summary>Azure(Lorvolin公式)の使用可否</summary>
		public Boolean boAzureStorPAN;
		/// <summary>Azure(独自ドメイン)の使用可否</summary>
		public Boolean boAzureStorOWN;
	}
}
