/*
 * Holds the registered administrators and reads each one's name, ID and password by position. It
 * uses the Count and indexer that it inherits from OfficerNameList. Each getter first checks the
 * index against AdminNum and returns an empty string when the index is out of range, without
 * throwing.
 */
using System;
using Lorvolin.PRIVATRA.ICV.COMMON;
using System.Globalization;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
    /// 管理者設定情報を扱うクラス
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Feature = "-rename", Exclude = (false) )]
	[System.Reflection.Obfuscation(Feature = "-constants", Exclude = (false) )]
	public class AdminInfo : OfficerNameList
	{
		/// <summary>
		/// 管理者登録最大数
		/// </summary>
		public const int ADMIN_MAX_NUM = 10;
		

        public AdminInfo() : base() { }

		public AdminInfo( OfficerNameList collection) : base( collection ){}
		
		/// <summary>
		/// Nothing in this class checks the count against ADMIN_MAX_NUM.
		/// </summary>
		public int AdminNum
		{
			get{return this.Count;}
		}
		
		public string GetFullName( int index )
		{
			if( index < 0 || index >= this.AdminNum ){ return ""; }
            // Only the exact culture name ja-JP puts the last name first. Any other culture,
            // including plain ja, gets first, middle, last.
            if (CultureInfo.CurrentCulture.Name == "ja-JP")
            {
                return this[index].LastName + " " + this[index].FirstName;
            }
            else
            {
                // The separators stay even when MiddleName is empty, so first "A", middle "", last
                // "B" gives "A  B" with two spaces.
                return this[index].FirstName + " " + this[index].MiddleName + " " + this[index].LastName;
            }

		}
		
		public string GetID( int index )
		{
			if( index < 0 || index >= this.AdminNum ){ return ""; }
			return this[index].Id;
		}
		public string GetPassword( int index )
		{
			if( index < 0 || index >= this.AdminNum ){ return ""; }
			return this[index].Password;
		}

	}
}
