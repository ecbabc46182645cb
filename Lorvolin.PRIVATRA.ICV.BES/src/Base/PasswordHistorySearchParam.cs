using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>パスワードの履歴検索条件格納用</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class PasswordHistorySearchParam
	{
		/// <summary>検索条件：件数</summary>
		public Nullable<int> count;

		/// <summary>パスワードの種類</summary>
		public PasswordType passwordType = PasswordType.SSD;
	}
}
