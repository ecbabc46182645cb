namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// Flat data for one streaming operation log entry. eID is nullable, so null means no search ID
	/// was assigned. fieldValueN pairs with fieldNameN for N from 1 to 5.
	/// </summary>
	public class OpeLogParamForStreaming
    {
		#region プロパティ
    	/// <summary>
		/// PC UserID 
		/// </summary>
		public int userID { get; set; }

		/// <summary>
		/// 端末名
		/// </summary>
		public string machinename { get; set; }

		/// <summary>
		/// 送信元IP
		/// </summary>
		public string fromIPAddress { get; set; }
		/// <summary>
		/// 送信先IP
		/// </summary>
		public string toIPAddress { get; set; }

		/// <summary>
		/// 成功フラグ
		/// </summary>
		public bool success { get; set; }
		/// <summary>
		/// 操作ログ検索用ID
		/// </summary>
		public int? eID { get; set; }

		/// <summary>
		/// 警察官1 職員番号/名/ミドルネーム/性
		/// </summary>
		public string officer1 { get; set; }
		/// <summary>
		/// 警察官2 職員番号/名/ミドルネーム/性 	
		/// </summary>
		public string officer2 { get; set; }
		/// <summary>
		/// 任意項目値1
		/// </summary>
		public string fieldValue1 { get; set; }

		/// <summary>
		/// 任意項目値2
		/// </summary>
		public string fieldValue2 { get; set; }
		/// <summary>
		/// 任意項目値3
		/// </summary>
		public string fieldValue3 { get; set; }

		/// <summary>
		/// 任意項目値4
		/// </summary>
		public string fieldValue4 { get; set; }
		/// <summary>
		/// 任意項目値5
		/// </summary>
		public string fieldValue5 { get; set; }
		/// <summary>
		/// 任意項目名1
		/// </summary>
		public string fieldName1 { get; set; }

		/// <summary>
		/// 任意項目名2
		/// </summary>
		public string fieldName2 { get; set; }
		/// <summary>
		/// 任意項目名3
		/// </summary>
		public string fieldName3 { get; set; }

		/// <summary>
		/// 任意項目名4
		/// </summary>
		public string fieldName4 { get; set; }
		/// <summary>
		/// 任意項目名5
		/// </summary>
		public string fieldName5 { get; set; }


		#endregion Personal Prop.

    }

}
