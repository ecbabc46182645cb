using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>IPアドレスの情報の戻り値用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class IPAddrSearchResult
	{
		/// <summary>IPアドレスの情報</summary>
		public List<IPAddrDetailInfo> info = new List<IPAddrDetailInfo>();

		/// <summary>IPアドレスの情報の戻り値用クラス</summary>
		[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
		public class IPAddrDetailInfo
		{
			/// <summary>システムID</summary>
			public short sysID;

			/// <summary>IPアドレスの種類</summary>
			public IPMachineType type;

			/// <summary>IPアドレス(開始)</summary>
			public String ipFrom;
			/// <summary>IPアドレス(終了)</summary>
			public String ipTo;
		}
	}
}
