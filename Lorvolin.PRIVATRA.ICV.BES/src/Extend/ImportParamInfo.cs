/*
 * Plain data holders for an import: device hardware info, an identifier, file names with sizes
 * and, for recorded media, library source and metadata. Separate holders carry log and trash file
 * sets, and a struct carries upload and update timing settings. None of the classes has logic or
 * validation. Callers fill public fields directly, so any field left unset keeps its type default:
 * null references, false or zero.
 */
using System;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.BES.Utility;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	#region 取り込み時に使用するクラス

	/// <summary>
	/// 取り込み用のパラメータ情報
	/// </summary>
	public class ImportParamInfo
	{
		public HardwareInfo info;   //arg[2]
		public string uniqueID;     //arg[3]
		public string[] filelist;   //arg[4]
		public long[] sizelist;     //arg[5]

		// iav_AddtoLibrary()追加後、機能追加の為、共通クラスを追加
		public AddtoLibSrc  src;
		public MetaData metaData;
		public bool isMk25RecTypeRestFail;  // 同期記録用JSONが調査マーク25のデータかどうか
		public bool isDivided;              // MP4ファイルが再記録により分割されたかどうか
		public int mp4baseContentsId;		// レガシー記録時の5分単位のファイルを１つにまとめた一番最初のContentsId
		public long mp4requestId;			// レガシー記録時の5分単位のファイルを１つにまとめたセット毎に採番できるリクエストID

		#region iav_AddtoLibrary()追加後、機能追加の為、共通クラスを追加
		public class MetaData
		{
			public class OfficerName
			{
				public OfficerName(string first, string middle, string last)
				{
					this.first = first;
					this.middle = middle;
					this.last = last;
				}

				/// <summary>
				/// The parameterless form keeps all four name parts at their empty-string initial
				/// values.
				/// </summary>
				public OfficerName()
				{
				}

				public string FirstName { get { return first; } set { first = value; } }
				public string MiddleName { get { return middle; } set { middle = value; } }
				public string LastName { get { return last; } set { last = value; } }
				public string UserNumber { get { return userNum; } set { userNum = value; } }

				/// <summary>
				/// These initializers make a freshly built OfficerName read back "" rather than
				/// null, though the setters and the three-argument constructor can still store
				/// null; UserNumber is never set by a constructor.
				/// </summary>
				private string first = "";
				private string middle = "";
				private string last = "";
				private string userNum = "";
			}

			public string filename;
			public DateTime? recStart;	//記録開始日時
			//v1.1.4より下記5つは削除しない （カード記録用のメタデータを作成する際に使用するため）
			public OfficerName officer1;    //[OfficerName1]
			public OfficerName officer2;    //[OfficerName2]
			/// <summary>
			/// The array is allocated with five slots for each MetaData instance, each null until
			/// assigned; writing index 5 or higher throws.
			/// </summary>
			public string[] fieldValues = new string[5];    //[CustomizedInfo1]～[CustomizedInfo5]
			public string casefileNumber;   //[CaseName]  

			/// <summary>
			/// Stays null until a caller assigns a list.
			/// </summary>
			public List<XMLBookmarkData.XMLBookmark> classify;
		}
		#endregion
	}

	/// <summary>
	/// 取り込み時のログファイル群に使用するクラス
	/// </summary>
	public class ImportLogParamInfo
	{
		public HardwareInfo info;   //arg[2]
		public string[] filelist;   //arg[3]
		public long[] sizelist;     //arg[4]
	}

	/// <summary>
	/// 取り込み時のごみ箱ファイル群に使用するクラス
	/// </summary>
	public class ImportTrashParamInfo
	{
		public HardwareInfo info;   //arg[2]
		public string[] filelist;   //arg[3]
		public long[] sizelist;     //arg[4]
	}
	#endregion


	/// <summary>
	/// ダイレクトレコーダのアップロード・アップデート情報格納用の構造体
	/// </summary>
	public struct UploadUpdateInfoDirectRecorder
	{
		/// <summary>
		/// 自動アップロードフラグ
		/// </summary>
		public bool autoUpload;
		/// <summary>
		/// アップロード間隔
		/// </summary>
		public int uploadInterval;
		/// <summary>
		/// 自動バージョン取得フラグ
		/// </summary>
		public bool autoUpdate;
		/// <summary>
		/// バージョン取得間隔
		/// </summary>
		public int updateInterval;
		/// <summary>
		/// アップロードログ間隔
		/// </summary>
		public int uploadlogInterval;
		/// <summary>
		/// サーバ接続間隔
		/// </summary>
		public int conInterval;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="connectInterval">サーバ接続間隔</param>
		/// <param name="upInterval">機器アップロード間隔</param>
		/// <param name="upload">自動アップロードフラグ</param>
		/// <param name="update">自動バージョン取得フラグ</param>
		public UploadUpdateInfoDirectRecorder(bool upload, bool update, int connectInterval, int upInterval)
		{
			// connectInterval is copied only into conInterval, and the other interval fields are
			// all taken from upInterval; a default-constructed value instead has both flags false
			// and every interval zero.
			autoUpload = upload;
			uploadInterval = upInterval;
			autoUpdate = update;
			updateInterval = upInterval;
			uploadlogInterval = upInterval;
			conInterval = connectInterval;
		}
	}
}
