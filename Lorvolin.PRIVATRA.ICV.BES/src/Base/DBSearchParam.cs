using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>DB名の情報の取得用パラメータクラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class DBSearchParam
	{
		/// <summary>接続文字列</summary>
		public String cnctString;
	}
}
