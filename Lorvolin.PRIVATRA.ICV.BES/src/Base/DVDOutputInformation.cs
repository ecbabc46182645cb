/*
 * Plain data holders for DVD burning: progress event arguments, drive and media descriptions, burn
 * settings, per-movie input and language name/code pairs. Fields and properties carry no
 * validation. Reference-typed members stay null until a caller assigns them, except
 * ProgressString, whose getter substitutes an empty string.
 */
using System.Collections.Generic;
using System.ServiceProcess;
using System;
using Lorvolin.PRIVATRA.ICV.BES;
using Lorvolin.PRIVATRA.ICV.BES.LOG;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	/// <summary>
	/// DVD焼き付け進捗状況
	/// </summary>
	public class ManagerDVDProgressArgs : ManagerProgressArgs
	{
		protected string progressString;
		#region プロパティ
		public bool Warning { get; set; }

		public int ProgressMode { get; set; }

		/// <summary>
		/// ステップ
		/// </summary>
		public int Step { get; set; }

		/// <summary>
		/// 作成済み数
		/// </summary>
		public int Count { get; set; }

		/// <summary>
		/// 途中経過。UI側からこの文字列を利用するように。(チャプター追加・音声追加中など）
		/// </summary>
		public string ProgressString
		{
			get
			{
				// Stores "" into the backing field on first read, so the getter never returns
				// null, even after ProgressString is set to null.
				if (this.progressString == null)
				{
					this.progressString = "";
				}
				return this.progressString;
			}
			set
			{
				this.progressString = value;
			}
		}

		/// <summary>
		/// ベリファイモードを表示する場合はTrueにする。(ただし、ベリファイはDLLでは処理してないので、実質の処理はUIがやる）
		/// このフラグは、滑らかパーセントグラフを有効にするためにDLLが設定する
		/// </summary>
		public bool UseVerifyMessage { get; set; }

		/// <summary>
		/// 書き込みメッセージを表示する場合はTrueにする。
		/// </summary>
		public bool UseBurnMessage { get; set; }

		/// <summary>
		/// 次の書きこみ段階で、ディスク交換が必要な場合はTrueとなります。
		/// </summary>
		public bool IsNextDisk { get; set; }
		/// <summary>
		/// Nothing here ties this flag to the dictionary below; the dictionary has no initial value
		/// and is null until set.
		/// </summary>
		public bool IsNotifyDVDMultiBurnProgressStatus { get; set; }

		/// <summary>
		/// 処理対象のDVDを書き込みする戦略
		/// </summary>
		public Dictionary<int, int> NotifyDVDMultiBurnProgressStatus { get; set; }

		#endregion
	}
	/// <summary>
	/// 光学ドライブ情報クラスです。
	/// </summary>
	public class DVDBurnDeviceInformation
	{
		public int ID;
		public string name;
		public string product;
		public string vender;
		public string version;
		public bool isSupportDualLaye;
		/// <summary>
		/// Null until assigned, so callers must set or check it before iterating.
		/// </summary>
		public List<int> speed;
	}

	/// <summary>
	/// 書き込みメディア情報クラスです。
	/// </summary>
	public class DVDBurnMediaInformation
	{
		public bool isBlank;
		public bool isWritable;
		public bool isDualLayer;
		public bool isErasable;
		public DVDBurnMediaType type;
	}

	/// <summary>
	/// 書き込み情報クラスです。
	/// </summary>
	public class DVDBurnInfo
	{
		public int speedIndex;	// 書き込み速度順番　m_SPEEDに入っているか行
		public bool erase;
		public bool eject;
		public int testMode;  // 0 : 通常書き込み、1: ISO出力、 2: ISO読み出し
		public string testModeDestinationPath;
		public bool checkVerifyAfterBurn;
		public bool isAspect16x9;  // 9:16もしくは4:3
	}

	public class DVDBurnMovieInfo
	{
		public string srcPath;
		public string metaPath;
		public int selVideo;
		public SelectAudio selAudio;
		public int languageCode;
		public string eventId;
		/// <summary>
		/// Unassigned DateTime fields hold DateTime.MinValue.
		/// </summary>
		public DateTime movieTimeStart;  // DVD描画開始時刻？
		public DateTime movieTimeEnd;   // DVD描画終了時刻？
		public SelectAudio movieAudio;  // 音声のみモード
		public int dvdWritedDiskNo;   // 何枚目のDVD-Rに書かれているか管理。1スタート
		public int listIndex;
		public bool isBwcMk3;
		/// <summary>
		/// Same name and comment as DVDBurnInfo.isAspect16x9, but the two fields are independent;
		/// nothing here copies one to the other.
		/// </summary>
		public bool isAspect16x9;  // 9:16もしくは4:3
	}

	public class languageInfo
	{
		public string name;
		/// <summary>
		/// Paired with name; no code here constrains the range or uniqueness of code.
		/// </summary>
		public int code;
	}
}
