using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>IPアドレスの情報の取得用パラメータクラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class IPAddrSearchParam
	{
		/// <summary>検索条件：システムID</summary>
		public Nullable<short> sysID;

		/// <summary>検索条件：種類</summary>
		public Nullable<IPMachineType> type;
	}
}
