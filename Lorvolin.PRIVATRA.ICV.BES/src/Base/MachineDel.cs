using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>端末情報削除のパラメータ用クラス</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class MachineDel
    {
		/// <summary>端末ID(削除対象)</summary>
		public Int32 machineID;
    }
}
