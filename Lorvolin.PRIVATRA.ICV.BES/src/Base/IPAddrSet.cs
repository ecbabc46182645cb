using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>IPアドレスの情報の登録用パラメータクラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class IPAddrSet
	{
		/// <summary>登録情報リスト</summary>
		public List<IPAddrSetParam> param = new List<IPAddrSetParam>();

		/// <summary>IPアドレスの登録情報</summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class IPAddrSetParam
		{
			/// <summary>IPアドレスの種類</summary>
			public IPMachineType type;

			/// <summary>IPアドレス(開始)</summary>
			public String ipFrom;
			/// <summary>IPアドレス(終了)</summary>
			public String ipTo;
		}
	}
}
