using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>ストレージの使用可否の戻り値用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class PermittedStorageInfo
	{
		/// <summary>使用可否フラグ</summary>
		public bool isPermittedStorage;
	}
}
