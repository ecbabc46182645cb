using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>DASetting</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class DASetting
	{
		/// <summary>DAが有効かどうか</summary>
		public Nullable<Boolean> isDAEnabled;


		/// <summary>RAIDタイプ</summary>
		public Nullable<Int32> raid_type;

		/// <summary>Encryption Type</summary>
		public Nullable<Int32> encrypt_type;
	}
}
