using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.BES.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>パスワード履歴の設定用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class PasswordHistorySetting
	{
		/// <summary>現在のパスワード</summary>
		public String currentPassword;

		/// <summary>更新するパスワード</summary>
		public String newPassword;

		/// <summary>確認用パスワード</summary>
		public String confirmPassword;

		/// <summary>履歴に保存するパスワード群</summary>
		public List<PasswordHistory> passwordHistoryList;

		/// <summary>パスワードの種類</summary>
		public PasswordType passwordType = PasswordType.SSD;

		/// <summary>
		/// 履歴に保存するパスワード情報
		/// </summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class PasswordHistory
		{
			/// <summary>記録番号</summary>
			public Int32 id;

			/// <summary>パスワード</summary>
			public String password;

			/// <summary>復号したパスワード</summary>
			public String passwordDecrypt;
		}
	}
}
