using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>LOG用のシステム設定情報</summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class SystemSettingInfoForLog
	{
		//▼ログリスト問合せ条件/----

		/// <summary>ログの無効期間</summary>
		public Nullable<Int32> periodUserLog;

		//▲ログリスト問合せ条件/----
	}
}
