using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// -------------------------------------------------------------
	/// <summary>
	/// コンテンツ検索保持期間結果クラス
	/// </summary>
	/// -------------------------------------------------------------
	public class ContentsRetentionResult
	{
		/// <summary>検索終了フラグ</summary>
		public bool						end;		// true:100件に満たず次の検索はない
		/// <summary>コンテンツ保持期間取得情報</summary>
		public List<ContentsRetentionResultInfo> info		= new List<ContentsRetentionResultInfo>();

		/// -------------------------------------------------------------
		/// <summary>
		/// コンテンツ検索保持期間結果クラス（コンテンツ情報）
		/// </summary>
		/// -------------------------------------------------------------
		public class ContentsRetentionResultInfo
		{
			/// <summary>システムID</summary>
			public Int16	sysID;
			/// <summary>コンテンツID</summary>
			public Int32	eContentsID;
			/// <summary>ドライブID</summary>
			public Int32    driveId;
            /// <summary>次ドライブID</summary>
			public Int32    nextDrive;
            /// <summary>次ドライブ属性</summary>
			public Int32    nextDriveAttr;
		}
	}
}
