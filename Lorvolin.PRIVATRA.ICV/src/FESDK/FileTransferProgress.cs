/*
 * Tracks the progress of a multi-file upload or download for one phase, mixing per-file byte
 * offsets with the percentage that ITcpCom reports for the running transfer. The constructor
 * builds the file list with sizes, taken from the given array or, for uploads, from disk, and sums
 * them. SetCurrentFile is called as each file starts: it moves the index, adds the size of the
 * file being left and resets per-file progress. The getters derive per-file, list-wide and
 * remaining-time figures from this shared state, and the clamped paths of the two percentage
 * getters do not drop below the value they last returned.
 */
using System;
using Lorvolin.PRIVATRA.ICV.NETWORK.Base;
using System.IO;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	// InterfaceもSDKに作ってあり、プログレスはInterface経由しか見えない。
	internal class FileTransferProgress : IFileTransferProgress
	{
		// --------------------
		// メンバ変数
		// --------------------
		private UploadUpdateID phaseId;
		/// <summary>
		/// Starts at -1 for uploads, so no file is current until the first SetCurrentFile, and at 0
		/// for downloads.
		/// </summary>
		private int currentIndex;
		private FileInformation[] fileList;
		/// <summary>
		/// Sum of every listed file size, set once by the constructor and used as the denominator
		/// for list-wide figures.
		/// </summary>
		private long totalFileSize;					// 全ファイルの、送信完了しているファイルサイズ。
		/// <summary>
		/// Grows by the full size of each file that SetCurrentFile moves away from, so it holds the
		/// sizes of earlier files only.
		/// </summary>
		private long transferedFileSize;				// 現在送信しているファイルの、送信完了しているファイルサイズ。
		private bool isUpload;

		private ITcpCom tcpCom;
		private string version;
		/// <summary>
		/// Offset given to SetCurrentFile; a negative argument is stored as the file's full size.
		/// </summary>
		private long pos;
		private bool upComplete;

		// 85%オーバー対応
		private int lastUploadPrg;
		/// <summary>
		/// Highest list percentage returned in upload mode; nothing resets it, so it lasts for the
		/// whole object.
		/// </summary>
		private int lastUploadListPrg;

		/// <summary>
		/// アップロードが完了したかどうかを返します。
		/// </summary>
		public bool UpComplete
		{
			get
			{
				return this.upComplete;
			}
			set
			{
				this.upComplete = value;
			}
		}

		/// <summary>
		/// コンテンツをファイルに出力した場合のバージョンを返します。
		/// </summary>
		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		/// <summary>
		/// 送受信を完了したファイルのbyte数を返す
		/// </summary>
		public long TransferredSize
		{
			get
			{
				return this.transferedFileSize;
			}
		}

		/// <summary>
		/// 今回のアップロードに紐づくバージョンを返す。
		/// 何も無い場合はnullを返します。
		/// </summary>
		/// <returns></returns>
		public string GetVersion()
		{
			return this.Version;
		}


		/// <summary>
		/// 実施している工程IDを返す。
		/// </summary>
		/// <returns></returns>
		public UploadUpdateID GetID()
		{
			return this.phaseId;
		}

		/// <summary>
		/// 現在処理しているファイルを返す。
		/// 何も無い場合はnullを返します。
		/// </summary>
		/// <returns></returns>
		public string GetCurrentFile()
		{
			if (null == this.fileList) return null;
			if (0 > this.currentIndex || this.fileList.Length <= this.currentIndex) return null;
			return this.fileList[this.currentIndex].Path;
		}

		/// <summary>
		/// 現在転送しているファイルの到達点を返す。
		/// </summary>
		/// <returns>byte数</returns>
		public long GetCurrentFileOffset()
		{
			if (null == this.fileList) return 0;
			if (0 > this.currentIndex || this.fileList.Length <= this.currentIndex) return 0;
			return this.pos;
		}

		/// <summary>
		/// 指定番目のファイルを返す。
		/// </summary>
		/// <param name="idx">0～(GetFileNum()-1)</param>
		/// <returns>番目のファイル</returns>
		public string GetFile(int idx)
		{
			if (0 > idx || this.GetFileNum() <= idx) return null;
			return this.fileList[idx].Path;
		}

		/// <summary>
		/// ファイル送信をするファイルの数を返す。
		/// </summary>
		/// <returns></returns>
		public int GetFileNum()
		{
			if (null != this.fileList) return fileList.Length;
			return 0;
		}

		/// <summary>
		/// 現在送受信中のファイルの、送信完了サイズを返す
		/// </summary>
		public int GetCurrentFileProgress()
		{
			if (null == this.tcpCom) return 0;
			// An upload that has not started yet (index -1) reports 0 here.
			if (null == this.fileList || 0 > this.currentIndex) return 0;

			// 上回転ずみ判定
			if (GetCurrentFileOffset() >= this.fileList[this.currentIndex].FileSize) return 100;

			// The offset is counted as done, and the TCP percentage is scaled to the rest of the
			// file; downloads keep fileProgress at 0 and use RecPrg unchanged.
			double fileProgress = 0;
			if (this.isUpload && 0 < GetCurrentFileOffset())
			{
				fileProgress = (double)GetCurrentFileOffset() / this.fileList[this.currentIndex].FileSize;
			}
			// Example: offset 40 of a 100-byte file gives fileProgress 0.4, and SendPrg 50 adds
			// 50*0.6=30, so the result is 70.
			int progress = (int)( (fileProgress * 100) + ( (this.isUpload ? this.tcpCom.SendPrg : this.tcpCom.RecPrg) * (0 < fileProgress ? (1 - fileProgress) : 1) ) );
			// 85%オーバー対応
			if( this.lastUploadPrg > progress )
			{
				// Keeps the figure from falling back below a value already shown for this file.
				progress = this.lastUploadPrg;
			}
			else
			{
				this.lastUploadPrg = progress;
			}

			return progress;
		}

		/// <summary>
		/// 全ファイル送受信の進捗を返す
		/// </summary>
		public int GetTotalProgress()
		{
			if (null == this.fileList) return 100;
			if (0 == this.fileList.Length) return 100;
			if (0 > this.currentIndex || this.fileList.Length <= this.currentIndex) return 100;
			// Counts whole files only: index 2 of 5 files gives 40, and an index outside the list
			// gives 100.
			return this.currentIndex * 100 / this.fileList.Length;
		}

		/// <summary>
		/// 送受信完了までの残り時間を返す
		/// </summary>
		public int GetRemainTransferTime()
		{
			if (null == this.fileList || 0 > this.currentIndex || this.fileList.Length <= this.currentIndex) return 0;	// マイナス値が出るのでガードする
			// Bytes done at the end of this step, e.g. 1000 earlier bytes plus 60% of a 500-byte
			// file gives 1300.
			long trEnd = this.transferedFileSize + this.fileList[this.currentIndex].FileSize * this.GetCurrentFileProgress() / 100;
			// Remaining bytes divided by the rate; a zero rate yields 0 instead of dividing.
			return (int)(0 == this.tcpCom.TransferRate ? 0 : (this.totalFileSize - trEnd) / this.tcpCom.TransferRate);
		}

		/// <summary>
		/// アップロード時の計算でファイル一覧の進捗が10%刻みで表示されるのを回避するため、
		/// 全ファイルの送信済みサイズからファイル一覧の進捗を返す。
		/// </summary>
		public int GetFileListProgressForUpload()
		{
			if (null == this.tcpCom) return 0;
			int index = this.currentIndex;
			if (null == this.fileList || 0 > index) return 0;

			// 上回転ずみ判定
			if (GetCurrentFileOffset() >= this.fileList[index].FileSize)
			{
				if (isUpload)
				{
					// The last byte has been sent, but until UpComplete is set the upload shows
					// 99, never 100.
					if (!this.upComplete) return 99;
					return 100;
				}
				else
				{
					return 100;
				}
			}

			double fileProgress = 0;
			if (this.isUpload && 0 < GetCurrentFileOffset())
			{
				fileProgress = (double)GetCurrentFileOffset() / this.fileList[index].FileSize;
			}
			int progress = (int)((fileProgress * 100) + ((this.isUpload ? this.tcpCom.SendPrg : this.tcpCom.RecPrg) * (0 < fileProgress ? (1 - fileProgress) : 1)));

			if (this.isUpload)
			{
				if (this.upComplete)
					progress = 100;
				else
				{
					// Converts the file percentage into bytes across the list: sizes 100 and 300
					// at index 1 with progress 50 give 100+150=250 of 400, so 62.
					long procBytes = 0;
					for (int i = 0; i < fileList.Length; i++)
					{
						if (i == index)
						{
							procBytes += fileList[i].FileSize * progress / 100;
							break;
						}
						procBytes += fileList[i].FileSize;
					}
					progress = (int)(procBytes * 100 / totalFileSize);
					// Until completion is confirmed the list stays below 100, and at most 97 while
					// any file after the current one remains.
					if (100 <= progress)
						progress = 99;
					else if (99 <= progress)
						progress = 98;
					if (98 <= progress && index != (fileList.Length - 1))
						progress = 97;
				}

				// Same rule as the per-file clamp, but it is never reset between files.
				if (lastUploadListPrg > progress)
				{
					progress = lastUploadListPrg;
				}
				else
				{
					lastUploadListPrg = progress;
				}
			}

			return progress;
		}

		/// <summary>
		/// アップロード時の、先頭（コンテンツ設定）ファイル取得
		/// </summary>
		public string GetMainFileForUpload()
		{
			try
			{
				if (null == this.fileList) return null;
				if (0 == this.fileList.Length) return null;
				// The first entry is treated as the main content file.
				return this.fileList[0].Path;
			}
			catch { return null; }

		}

		// --------------------
		// メンバメソッド
		// --------------------
		/// <summary>
		/// 現在処理しているファイルと到達点を設定する
		/// </summary>
		public bool SetCurrentFile(string file, long pos)
		{
			if (null == this.fileList) return false;
			for (int i = 0; i < this.fileList.Length; ++i)
			{
				if (this.fileList[i].Path == file)
				{
					if (0 <= this.currentIndex && this.fileList.Length > this.currentIndex)
					{
						// The file being left adds its full size, however far its offset got.
						this.transferedFileSize += this.fileList[this.currentIndex].FileSize;
					}
					this.lastUploadPrg = 0;
					this.currentIndex = i;
					// A negative pos marks the file as already fully transferred.
					this.pos = 0 > pos ? this.fileList[this.currentIndex].FileSize : pos;
					return true;
				}
			}
			return false;
		}

		// --------------------
		// コンストラクタ
		// --------------------
		public FileTransferProgress(ITcpCom com, UploadUpdateID id, string[] files, long[] filesizes, bool upload)
		{
			this.phaseId = id;
			this.tcpCom = com;
			this.totalFileSize = 0;
			this.transferedFileSize = 0;
			this.isUpload = upload;
			this.currentIndex = (upload ? -1 : 0);
			this.fileList = null;
			this.version = null;
			// 85%オーバー対応
			this.lastUploadPrg = 0;
			this.lastUploadListPrg = 0;

			// With no files, fileList stays null, so the getters return null, 0 or 100.
			if (null == files || 0 == files.Length) return;
			this.fileList = new FileInformation[files.Length];
			for (int i = 0; i < files.Length; ++i)
			{
				// Without given sizes, a missing upload file keeps its path with a size of 0.
				if (upload && filesizes == null && !File.Exists(files[i]))
				{
					this.fileList[i] = new FileInformation();
					this.fileList[i].Path = files[i];
					continue;
				}
				this.fileList[i] = new FileInformation();
				this.fileList[i].Path = files[i];
				// Downloads without sizes keep size 0 and add nothing to the total.
				if (null == filesizes)
				{
					if (upload)
					{
						FileInfo fi = new FileInfo(files[i]);
						this.fileList[i].FileSize = fi.Length;
						this.totalFileSize += this.fileList[i].FileSize;
					}
				}
				else
				{
					this.fileList[i].FileSize = filesizes[i];
					this.totalFileSize += this.fileList[i].FileSize;
				}
			}
			this.currentIndex = (upload ? -1 : 0);
		}

		public int GetTransferCurrentFileIndex()
		{
			// Maps the -1 "not started" upload index to 0 for callers.
			if (this.currentIndex < 0)
			{
				return 0;
			}
			return this.currentIndex;
			
		}

		/// <summary>
		/// Path and byte size of one listed file.
		/// </summary>
		private class FileInformation
		{
			public string Path;
			public long FileSize;

			public FileInformation()
			{
				this.Path = null;
				this.FileSize = 0;
			}
		}
	}
}
