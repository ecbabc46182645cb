using System;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// DRIVE用のシステム設定情報
	/// </summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class SystemSettingInfoForDrive
	{
		//▼Storage Settings/----

		/// <summary>動画の無効期間</summary>
		public Nullable<Int32> periodInvalidVideo;

		//▲Storage Settings/----
	}
}
