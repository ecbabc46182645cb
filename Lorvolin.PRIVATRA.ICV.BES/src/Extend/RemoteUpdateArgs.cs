using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using Lorvolin.PRIVATRA.ICV.NETWORK.ErrorID;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend
{
	/// <summary>
	/// リモート更新時の引数情報基底クラス
	/// </summary>
	public class RemoteUpdateArgs
	{
		/// <summary>
		/// Null until a caller assigns hardware; only SetParamForUpdate refuses a null value.
		/// </summary>
		protected HardwareInfo? info;
		protected ULErrorID err;

		/// <summary>
		/// 結果情報のプロパティ
		/// </summary>
		public ULErrorID UpdateResult { get { return err; } set { err = value; } }

		/// <summary>
		/// ハードウェア情報のプロパティ
		/// </summary>
		public HardwareInfo? Hardware { get { return info; } set { info = value; } }

		/// <summary>
		/// バージョンのプロパティ
		/// </summary>
		public string Version
		{
			get { return version; }
		}
		/// <summary>
		/// Starts empty, but SetResultForUpdate and the result-only constructor set it to null, so
		/// Version can return null.
		/// </summary>
		protected string version = string.Empty;
		protected string filename = string.Empty;
	}

	/// <summary>
	/// リモート更新時の引数情報（クライアント用）
	/// </summary>
	public class RemoteUpdateArgsForClient : RemoteUpdateArgs
	{
		/// <summary>
		/// 更新ファイルのファイル名
		/// </summary>
		public string ExeFileName
		{
			get { return filename; }
		}

		/// <summary>
		/// 更新取得に関するパラメータを設定する
		/// </summary>
		/// <param name="info">ハードウェア情報</param>
		/// <param name="version">バージョン</param>
		/// <returns>true 成功 / false 失敗</returns>
		public bool SetParamForUpdate(HardwareInfo? info, string version)
		{
			// Rejects an absent hardware record and leaves info and version untouched, so a failed
			// call keeps the earlier values.
			if (!info.HasValue)
			{
				return false;
			}
			this.info = info;
			this.version = version;
			return true;
		}

		/// <summary>
		/// 更新取得に関する結果情報を設定する
		/// </summary>
		/// <param name="result">情報を取得した結果</param>
		/// <returns>true 成功 / false 失敗</returns>
		public bool SetResultForUpdate(ULErrorID result)
		{
			// Clears the request details so the object carries only the result code.
			info = null;
			version = null;
			err = result;
			return true;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public RemoteUpdateArgsForClient()
			: base()
		{
		}

		/// <summary>
		/// Result-only form: file name and version are null, not empty, so readers must check for
		/// null.
		/// </summary>
		public RemoteUpdateArgsForClient(ULErrorID result)
			: base()
		{
			this.filename = null;
			this.version = null;
			err = result;
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="file">更新ファイル名</param>
		/// <param name="version">バージョン</param>
		/// <param name="result">取得できたかの結果情報</param>
		public RemoteUpdateArgsForClient(string file, string version, ULErrorID result)
			: base()
		{
			this.filename = file;
			this.version = version;
			err = result;
		}

		/// <summary>
		/// 更新取得に関する結果情報を設定している場合に TRUE
		/// </summary>
		public bool IsSetResult()
		{
			// Any nonzero code counts as set, so a result whose value is zero reads as not set.
			if ((UInt16)err != 0)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// リモート更新時の引数情報（サーバ用）
	/// </summary>
	public class RemoteUpdateArgsForServer : RemoteUpdateArgs
	{
		public string DownloadFileName
		{
			get { return filename; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="info">ハードウェア情報</param>
		/// <param name="version">バージョン</param>
		public RemoteUpdateArgsForServer(HardwareInfo info, string version)
			: base()
		{
			this.version = version;
			this.info = info;
		}

		public RemoteUpdateArgsForServer(HardwareInfo info, string version, ULErrorID result)
			: base()
		{
			this.version = version;
			this.info = info;
			err = result;
		}



		/// <summary>
		/// 更新データ情報を設定する
		/// </summary>
		/// <param name="file">更新ファイル名</param>
		/// <param name="version">バージョン情報</param>
		/// <returns>true 成功 / false 失敗</returns>
		public bool SetUpdateData(string file, string version)
		{
			// A null or empty name skips the existence check and is stored as is, which clears the
			// download.
			if (!String.IsNullOrEmpty(file))
			{
				if (!System.IO.File.Exists(file))
				{
					return false;
				}
			}
			this.filename = file;
			this.version = version;
			return true;
		}

		/// <summary>
		/// バージョンアップ対象か
		/// </summary>
		public bool IsVersionUp()
		{
			// Checks the disk on every call, so a file deleted after SetUpdateData makes this
			// return false.
			if (!string.IsNullOrEmpty(filename))
			{
				if (System.IO.File.Exists(filename))
				{
					return true;
				}
			}
			return false;
		}
	}

}
