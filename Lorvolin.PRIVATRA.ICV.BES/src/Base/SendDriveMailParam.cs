using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// 未アップロード(アップロード完了データ取得不能)メールの送信パラメータクラス
	/// </summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
    public class SendDriveMailParam
    {
		/// <summary>
		/// ドライブIDリスト
		/// </summary>
		public List<Int32> driveIdList = new List<int>();
    }
}
