using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>DBサーバの情報</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class DBServerInfo
	{
		/// <summary>DBサーバリスト</summary>
		public List<string> dbServer = new List<string>();
	}
}
