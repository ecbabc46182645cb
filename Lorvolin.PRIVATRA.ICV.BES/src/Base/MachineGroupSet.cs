using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>端末グループ情報登録のパラメータ用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineGroupSet
    {
		/// <summary>端末グループ名（必須）</summary>
		public String name;

		/// <summary>端末グループ備考</summary>
		public String note;
    }
}
