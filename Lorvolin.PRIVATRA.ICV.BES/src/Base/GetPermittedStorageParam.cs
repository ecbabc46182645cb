using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>ストレージの使用可否の取得用パラメータクラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class GetPermittedStorageParam
	{
		/// <summary>パス</summary>
		public String path;
		/// <summary>ストレージアカウント</summary>
		public String account;
	}
}
