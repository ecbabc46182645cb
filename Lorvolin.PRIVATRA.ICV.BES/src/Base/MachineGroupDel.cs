using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>端末グループ情報削除のパラメータ用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineGroupDel
    {
		/// <summary>グループID(削除対象)</summary>
		public Int32 groupID;
    }
}
