using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>DB名の戻り値用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class DBSearchResult
	{
		/// <summary>DB名のリスト</summary>
		public List<String> dbName = new List<String>();
	}
}
