/*
 * Tracks an upload as an ordered list of content groups (FileInformation), each wrapping one
 * StreamFiles set whose files carry global indexes starting at the group's FileIndex.
 * UpdateFileList pulls the URL list from the device and drops invalid paths. Where offload rules
 * apply, it reads the rules from a settings service, pre-reads bookmarks and reorders groups by
 * classification. It carries buffering and upload state over from the previous list and recomputes
 * the totals. InitUpload resets the counters, NextFileList moves curListIndex past groups held in
 * OffloadWait, and the getters map the inner progress object's current file back onto these
 * groups. lockObj guards list changes, while the _isFileListUpdating flag keeps two list updates
 * from running at once.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using Utility = Lorvolin.PRIVATRA.ICV.FESDK.Utility;
using Utl2 = Lorvolin.PRIVATRA.ICV.Utility;
using COMMON = Lorvolin.PRIVATRA.ICV.COMMON;
using OFFBase = Lorvolin.PRIVATRA.ICV.OFFLOAD;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	//========================================================================
	[Obfuscation(Exclude = false, Feature = "-constants")]
	internal class VideoFileTransferProgress : IFileTransferProgress
	{
		/// <summary>
		/// Inner transfer source; every query calls GetProgress again, and a null or throwing
		/// result is turned into a neutral default by each caller.
		/// </summary>
		private FileTransfer fileTransfer = null;
		/// <summary>
		/// Groups in upload order: offload-classification order when rules were loaded, otherwise
		/// device order; the FileIndex values still follow the order the groups were built in.
		/// </summary>
		private List<FileInformation> fileList = null;
		/// <summary>
		/// Count of files in all kept groups, the divisor of GetTotalProgress.
		/// </summary>
		private int fileTotalNum = 0;
		/// <summary>
		/// Sum of every group's GetTotalSize, recomputed by updateTotalSize after each list update.
		/// </summary>
		private long totalSize = 0;
		/// <summary>
		/// Global index of the last file seen; -1 means none yet, so the first lookup always counts
		/// as a new file.
		/// </summary>
		private int curIndex = -1;
		/// <summary>
		/// Group now being uploaded; indexes into fileList and is checked against Count or
		/// uploadEndIndex before use.
		/// </summary>
		private int curListIndex = 0;
		/// <summary>
		/// Highest list progress reported for the current file; GetFileListProgressForUpload never
		/// returns less until GetCurrentIndex sees a new file.
		/// </summary>
		private int lastCurPrg = 0;
		private int lastTotalPrg = 0;
		/// <summary>
		/// Last freshly computed remaining-time estimate, reused as the fallback and as the base
		/// for IC-mode countdowns.
		/// </summary>
		private int lastRemainTime = 0;
		/// <summary>
		/// Group index at which lastCalcRemainTime was stored, used to spot a group change with a
		/// stalled estimate.
		/// </summary>
		private int lastCalcRemainListIdx = 0;
		private int lastCalcRemainTime = 0;
		/// <summary>
		/// Tick count at which IC-mode progress first reached 99; null until then and cleared on
		/// each new file.
		/// </summary>
		private int? upCompleteTime = null;
		/// <summary>
		/// When set, remaining time adds a check phase and progress holds at 99 until the inner
		/// source reports 100.
		/// </summary>
		private bool icmode = false;
		private const int icPrgPercentage = 1;

		//ICったら最低でもこのリストの秒数はかかるという秒
		private static int icMinSecList = -1;

		//ICのチェック速度のデフォルト値
		private const int icMinSecListDef = 6;

		/// <summary>
		/// Divisor that turns a size into check seconds; with this default, a group of 80,000,000
		/// gives 10 seconds.
		/// </summary>
		private const long iccheckRateDef = 8000000L;

		//ICのチェック速度
		private static long iccheckRate = -1L;

		private TransRateCalc ratecalc = null;     //平均レート算出オブジェクト
		/// <summary>
		/// Held while fileList or fileListORG is rebuilt, cleared or searched for a state change.
		/// </summary>
		private object lockObj = new object();
		/// <summary>
		/// Guards only _isFileListUpdating, so waiting for an update never blocks list readers.
		/// </summary>
		private object _lockUpdatingFlag = new object();
		/// <summary>
		/// Group count fixed at InitUpload; GetFileList, GetUploadFileList,
		/// GetCurrentFileInformation and GetCurrentBufferStatus ignore groups beyond it.
		/// </summary>
		private int uploadEndIndex = 0;
		/// <summary>
		/// Set by ClearFileList(true) and polled throughout an update to abort it; updateFileList
		/// clears it again at its start.
		/// </summary>
		private bool _cancelUpdate = false;
		/// <summary>
		/// True while an update holds the right to run; set in waitUpdateFileList and cleared in
		/// updateFileList's finally block.
		/// </summary>
		private bool _isFileListUpdating = false;
		/// <summary>
		/// Kept groups in build order before any classification reordering; GetFileListAll returns
		/// a copy of it.
		/// </summary>
		private List<FileInformation> fileListORG = null;

		//========================================================================
		public VideoFileTransferProgress(FileTransfer fileTransfer, IVpuControl control, IICVActiveXAPI activeX)
		{
			// Both values are static, so the configuration is read on the first construction only
			// and shared by all instances; a negative value marks it as not yet loaded.
			if (0L > VideoFileTransferProgress.iccheckRate)
			{
				VideoFileTransferProgress.iccheckRate = Utl2.ConfigUtil.GetConfigData("ICCheckRate", iccheckRateDef);
			}

			if (0 > VideoFileTransferProgress.icMinSecList)
			{
				VideoFileTransferProgress.icMinSecList = Utl2.ConfigUtil.GetConfigData("ICMinSecList", icMinSecListDef);
			}

			// The rate averager lives as long as this object and is not reset by InitUpload.
			this.ratecalc = new TransRateCalc();
			this.fileList = new List<FileInformation>();
			this.fileListORG = new List<FileInformation>();
			this.fileTransfer = fileTransfer;
		}

		//========================================================================
		public bool ICMode
		{
			set
			{
				this.icmode = value;
			}
			get
			{
				return this.icmode;
			}
		}

		//========================================================================
		public bool IsBufferingFinished
		{
			get
			{
				if (this.fileList == null)
				{
					return false;
				}

				// On an empty list TrueForAll returns true, so a list with no groups counts as
				// fully buffered.
				return this.fileList.TrueForAll(item => item.HddBufStatus == FileInformation.HddBufferingStatus.Yes);
			}
		}

		//========================================================================
		public string GetVersion()
		{
			try
			{
				// Any exception, including a null inner progress, yields null.
				return this.fileTransfer.GetProgress().GetVersion();
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public NETWORK.Base.UploadUpdateID GetID()
		{
			try
			{
				return this.fileTransfer.GetProgress().GetID();
			}
			catch
			{
				return NETWORK.Base.UploadUpdateID.Unknown;
			}
		}
		//========================================================================
		public string GetCurrentFile()
		{
			try
			{
				// Resolves the inner current file to this object's own spelling of it, so callers
				// can use the result as a key into the groups.
				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return null;
				}

				// URLs are compared case-insensitively, after both sides pass through
				// Utility.GetUrl.
				string target = Utility.GetUrl(fileTransferProgress.GetCurrentFile());
				// Searches from the current group back to the first one, since the current file
				// can only be in a group already reached.
				for (int i = this.curListIndex; i >= 0; i--)
				{
					int idx = this.fileList[i].FileIndex;
					for (int j = 0; j < this.fileList[i].GetFileNum(); j++)
					{
						// idx + j is a global index that GetFile rebases; a group at FileIndex 5
						// with 3 files is read as 5, 6, 7, which become local 0, 1, 2.
						if (String.Compare(Utility.GetUrl(this.fileList[i].GetFile(idx + j)), target, true) == 0)
						{
							return this.fileList[i].GetFile(idx + j);
						}
					}
				}
				// Null when the inner file is in no group up to curListIndex.
				return null;
			}
			catch
			{
				return null;
			}
		}

		//========================================================================
		public long GetCurrentFileOffset()
		{
			try
			{
				return this.fileTransfer.GetProgress().GetCurrentFileOffset();
			}
			catch
			{
				return 0L;
			}
		}

		//========================================================================
		public string GetFile(int idx)
		{
			try
			{
				if (this.fileList == null)
				{
					return null;
				}

				// Picks the list whose index range holds idx and lets it rebase idx.
				for (int i = 0; i < this.fileList.Count; i++)
				{
					// With groups at FileIndex 0 (4 files) and 4 (2 files), idx 5 fails the first
					// range and hits the second, which reads its local file 1.
					if (this.fileList[i].FileIndex <= idx && idx < this.fileList[i].FileIndex + this.fileList[i].GetFileNum())
					{
						return this.fileList[i].GetFile(idx);
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public int GetFileNum()
		{
			return this.fileTotalNum;
		}

		//========================================================================
		public int GetCurrentFileProgress()
		{
			try
			{
				// Once every file has been counted, the per-file value is pinned at 100 whatever
				// the inner source says.
				if (100 <= GetTotalProgress())
				{
					return 100;
				}

				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return 0;
				}

				return fileTransferProgress.GetCurrentFileProgress();
			}
			catch
			{
				return 0;
			}
		}
		//========================================================================
		public int GetTotalProgress()
		{
			try
			{
				if (this.fileList == null)
				{
					return this.lastTotalPrg;
				}

				// When the index is out of range (before InitUpload, or after NextFileList runs
				// past the end), the last computed percentage is kept.
				if (this.fileList.Count == 0 || this.curListIndex < 0 || this.curListIndex >= this.fileList.Count)
				{
					return this.lastTotalPrg;
				}
				// Integer percentage of files started, for example current index 3 of 12 gives 25;
				// zero files makes the division throw, and the catch returns the previous value.
				this.lastTotalPrg = (this.GetCurrentIndex() * 100) / this.fileTotalNum;
			}
			catch
			{
			}

			return this.lastTotalPrg;
		}
		//========================================================================
		public int GetRemainTransferTime()
		{
			try
			{
				// Outside the group range there is nothing left to estimate, so 0 is returned.
				if (this.curListIndex < 0 || this.curListIndex >= this.fileList.Count)
				{
					return 0;
				}

				// GetCurrentIndex runs first so a file change resets lastCurPrg before
				// GetFileListProgressForUpload reads it.
				int idx = GetCurrentIndex();
				int listIdx = this.curListIndex;
				int prg = GetFileListProgressForUpload();
				// Every call adds one sample to the running mean, so calling more often weights
				// the average toward the recent rates.
				int rate = this.ratecalc.RegistRate(this.fileTransfer.TransferRate);

				//Add Start 2017/09/27 マージ
				//取れるレートは、正確に実装速度を拾うことがない為、余裕率を持たす改善
				//残り秒はリストの数x6秒より少ないことはない前提で計算する
				int lastICSec = icMinSecList * (this.fileList.Count - listIdx - 1);
				// Raises the floor to icMinSecList times the groups left after this one; with 6
				// seconds, 5 groups and the current index 1, that is 18 seconds.
				if (this.lastRemainTime < lastICSec)
				{
					this.lastRemainTime = lastICSec;
				}
				//Add End 2017/09/27

				if (this.icmode && 99 <= prg)
				{
					//ICの処理中は残り時間を独自に計算す
					return this.CalcRemainICTime(listIdx, prg);
				}
				// A negative value means no rate was available and the stored fallback was also
				// negative; the throw sends control to the catch, which returns the clamped stored
				// value.
				int baseTime = this.CalcRemainTransferTime(idx, listIdx, prg, rate);
				if (baseTime < 0)
				{
					throw new Exception("");
				}

				// Each later group is assumed to take at least icMinSecList seconds, so the
				// estimate is raised to that floor.
				int minTime = icMinSecList * (this.fileList.Count - listIdx - 1);
				if (baseTime < minTime)
				{
					baseTime = minTime;
				}

				//残り時間が、後続のリスト数*ICMinSecListより少ない場合は、それでロスタイムを補正する
				if (listIdx > this.lastCalcRemainListIdx)
				{
					// After a group change, an unchanged estimate means the rate has not moved;
					// the stored time drops by icMinSecList per group passed. With 6 seconds and a
					// move from group 0 to 2, it drops by 12.
					if (this.lastCalcRemainTime == baseTime)
					{
						this.lastRemainTime -= (icMinSecList * (listIdx - this.lastCalcRemainListIdx));
						baseTime = lastRemainTime;
					}

					// Records where and what the estimate was, so the next group change is
					// compared against it.
					this.lastCalcRemainListIdx = listIdx;
					this.lastCalcRemainTime = baseTime;
				}

				if (baseTime < 0)
				{
					baseTime = 0;
				}
				return baseTime;
			}
			catch
			{
				// Any failure returns the last stored estimate, forced to be non-negative.
				if (this.lastRemainTime < 0)
				{
					this.lastRemainTime = 0;
				}
				return this.lastRemainTime;
			}
		}
		//========================================================================
		public int GetFileListProgressForUpload()
		{
			try
			{
				// The total already reached 100, so the current list is also reported as done.
				if (100 <= GetTotalProgress())
				{
					return 100;
				}

				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return 0;
				}
				// Called for its side effect: a new current file resets lastCurPrg and
				// upCompleteTime before the new value is compared.
				GetCurrentIndex();
				//calc progress with wrote size.
				int prg = fileTransferProgress.GetFileListProgressForUpload();

				// In IC mode the transfer share is scaled to at most 99, and the last point is
				// filled by time spent checking after the upload reached 99.
				if (this.icmode && 100 > prg)
				{
					if (99 <= prg && !this.upCompleteTime.HasValue)
					{
						// Masking drops the sign bit so the stored tick is never negative.
						this.upCompleteTime = Environment.TickCount & Int32.MaxValue;
					}

					// Rescales to 0..99 with rounding: 50 gives 50, 99 gives 98.51 and so 98.
					prg = (int)(prg * 99.0 / 100.0 + 0.5);

					//check completely file progress is timeout progress.
					if (this.upCompleteTime.HasValue)
					{
						// Milliseconds since upload reached 99; a negative span fails the check
						// below and adds nothing.
						TimeSpan t = new TimeSpan(0, 0, 0, 0, (Environment.TickCount & Int32.MaxValue) - this.upCompleteTime.Value);
						if (t.TotalSeconds > 0.0)
						{
							try
							{
								// Fraction of the list checked so far, as points: rate times
								// seconds over the list size; with rate 8,000,000, 2 seconds and
								// size 160,000,000 the extra is 0.1 and rounds to 0.
								var extraProgress = (int)(VideoFileTransferProgress.iccheckRate * t.TotalSeconds / this.GetFileListSize() * 1.0 + 0.5);
								prg += extraProgress;
								if (99 <= prg)
								{
									prg = 99;
								}
							}
							catch
							{
							}
						}
						// Once upload has reached 99 in IC mode the result is held at exactly 99
						// until the inner source reports 100.
						if (prg < 99)
						{
							prg = 99;
						}
					}
				}

				// Keeps the reported value from going down within one file.
				if (prg > lastCurPrg)
				{
					this.lastCurPrg = prg;
				}

				return this.lastCurPrg;
			}
			catch
			{
				return 0;
			}
		}
		//========================================================================
		public string GetMainFileForUpload()
		{
			try
			{
				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return null;
				}

				// Unlike GetCurrentFile, this matches by bare file name, ignoring directories.
				string target = Path.GetFileName(fileTransferProgress.GetMainFileForUpload());
				for (int i = this.curListIndex; i >= 0; i--)
				{
					int idx = this.fileList[i].FileIndex;
					for (int j = 0; j < this.fileList[i].GetFileNum(); j++)
					{
						if (String.Compare(Path.GetFileName(this.fileList[i].GetFile(idx + j)), target, true) == 0)
						{
							return this.fileList[i].GetFile(idx + j);
						}
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		private int CalcRemainICTime(int listIdx, int prg)
		{
			// prg is at least 99 here, so (prg - 100 + 1) is 0 at 99 and 1 at 100; at 100, a size
			// of 80,000,000 with the default rate takes 10 seconds off the stored estimate.
			int remainSec = this.lastRemainTime - (int)(this.fileList[listIdx].GetTotalSize() * (prg - 100 + 1) / VideoFileTransferProgress.iccheckRate);
			// A non-positive result shows as 1 second while the list is still below 100 and as 0
			// once it is done.
			if (remainSec <= 0)
			{
				if (prg < 100)
				{
					remainSec = 1;
				}
				else
				{
					remainSec = 0;
				}
			}
			return remainSec;
		}
		//========================================================================
		private int CalcRemainTransferTime(int idx, int listIdx, int prg, int rate)
		{
			long targetListSize = 0;
			long targetTransferedSize = 0;

			for (int i = 0; i < listIdx; i++)
			{
				targetListSize += this.fileList[i].GetTotalSize();
			}

			for (int j = this.fileList[listIdx].FileIndex; j < idx; j++)
			{
				targetListSize += GetFileSize(j);
			}
			// targetListSize covers earlier groups plus earlier files of this group; the current
			// file adds prg*100/99 percent of its size, so 99 counts it whole and 50 counts half.
			targetTransferedSize = targetListSize + (GetFileSize(idx) * ((prg * 100) / 99)) / 100;

			//****** ここでネガティブが出ないように対策する ******
			//レートが取れていない場合は -1 で後続処理に返す
			//終了直前の場合は 1 を返す
			int remainSec = -1;
			if (0 < rate)
			{
				if (icmode)
				{
					// Transfer time for the bytes not yet sent, plus check time for everything
					// from the current file on; total 400M, sent 100M, rate 10M, base 80M and
					// check rate 8M give 30 + 40 = 70.
					remainSec = (int)((this.totalSize - targetTransferedSize) / rate) + (int)((this.totalSize - targetListSize) / VideoFileTransferProgress.iccheckRate);
				}
				else
				{
					remainSec = (int)((this.totalSize - targetTransferedSize) / rate);
				}
			}

			// A rate of 0 leaves remainSec at -1, so both a missing rate and a negative result
			// fall back to the stored estimate.
			if (0 > rate || 0 > remainSec)
			{
				//レートが取れていなかったので、前のリストの残り時間から計算する
				if (0 < listIdx)
				{
					// Falls back to the last estimate minus the check time of the previous group,
					// which is taken as finished.
					remainSec = this.lastRemainTime - (int)(this.fileList[listIdx - 1].GetTotalSize() / VideoFileTransferProgress.iccheckRate);
				}
				else
				{
					remainSec = this.lastRemainTime;
				}
			}
			else
			{
				//0,1秒になってしまう場合
				if (0 >= remainSec && 100 > prg)
				{
					// Keeps a finished-looking but incomplete transfer at 1 second rather than 0.
					remainSec = 1;
				}

				// Only estimates computed from a real rate are stored for later fallbacks.
				this.lastRemainTime = remainSec;
			}
			return remainSec;
		}
		//========================================================================
		private int GetCurrentIndex()
		{
			int idx = this.GetCurrentIndexMain();

			// A changed index means a new file, so the monotonic progress and the IC completion
			// time start over.
			if (idx != this.curIndex)
			{
				//新ファイル
				this.lastCurPrg = 0;
				this.upCompleteTime = null;
				this.curIndex = idx;
			}

			return this.curIndex;
		}
		//========================================================================
		private int GetCurrentIndexMain()
		{
			try
			{
				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return 0;
				}

				// Matched by file name only, case-insensitively, walking back from the current
				// group as GetMainFileForUpload does.
				string target = Path.GetFileName(fileTransferProgress.GetCurrentFile());
				for (int i = this.curListIndex; i >= 0; i--)
				{
					int idx = this.fileList[i].FileIndex;
					for (int j = 0; j < this.fileList[i].GetFileNum(); j++)
					{
						if (String.Compare(Path.GetFileName(this.fileList[i].GetFile(idx + j)), target, true) == 0)
						{
							// Returns the global index, the group's FileIndex plus the position
							// inside it.
							return this.fileList[i].FileIndex + j;
						}
					}
				}
				// Not found and failure both return 0, which looks the same as being on the first
				// file.
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		//========================================================================
		private long GetFileSize(int no)
		{
			//高速化の為に各リストの最低ファイル番号を使う
			try
			{
				if (this.fileList == null)
				{
					return 0;
				}

				for (int i = 0; i < this.fileList.Count; i++)
				{
					// Assumes ascending FileIndex values: the first group starting past no means
					// the group before it holds that file.
					if (this.fileList[i].FileIndex > no)
					{
						// For example, with FileIndex values 0, 4 and 6, no 5 stops at the third
						// group and reads the second group's size for local index 1.
						return this.fileList[i - 1].GetSize(no);
					}

					// When no group starts past no, the last group holds it.
					if (this.fileList.Count - 1 == i)
					{
						return this.fileList[i].GetSize(no);
					}
				}
				return 0;
			}
			catch
			{
				return 0;
			}
		}
		//========================================================================
		public long GetFileListSize()
		{
			try
			{
				if (this.fileList == null)
				{
					return 0;
				}
				// Size of the group at curListIndex; a bad index throws and yields 0.
				return this.fileList[this.curListIndex].GetTotalSize();
			}
			catch
			{
				return 0;
			}
		}
		//========================================================================
		public long GetFileSize(string file)
		{
			try
			{
				if (this.fileList == null)
				{
					return -1L;
				}

				// Only searches the current group; -1 means no list or no match.
				return this.fileList[this.curListIndex].GetFileSize(file);
			}
			catch
			{
				return -1L;
			}
		}

		//========================================================================
		public bool CheckBufferingStatus(string targetfile, string bufferingFolder)
		{
			if (this.fileList == null)
			{
				return false;
			}

			try
			{
				// Finds the first group holding an entry that targetfile ends with, so either a
				// full path or a suffix matches.
				FileInformation item = this.fileList.Find(fitem => fitem.Files.GetFileList().ToList().Exists(data => targetfile.EndsWith(data)));
				if (item == null)
				{
					return false;
				}

				foreach (var hddFile in item.HddBufStatusList.Keys)
				{
					// Buffered copies are looked up in bufferingFolder under their bare file
					// names.
					string hddPath = Path.Combine(bufferingFolder, Path.GetFileName(hddFile));
					if (FileInformation.HddBufferingStatus.No != item.HddBufStatusList[hddFile])
					{
						// Entries still marked No are skipped; every other entry must be Yes and
						// exist on disk, so one Error or Disabled entry makes the whole group
						// fail.
						if (FileInformation.HddBufferingStatus.Yes != item.HddBufStatusList[hddFile] || !File.Exists(hddPath))
						{
							return false;
						}
					}
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		//========================================================================
		public long GetUploadTotalSize(string file)
		{
			try
			{
				if (this.fileList == null)
				{
					return -1L;
				}

				// Same suffix match as CheckBufferingStatus; -1 when no group claims the file.
				FileInformation item = this.fileList.Find(fitem => fitem.Files.GetFileList().ToList().Exists(data => file.EndsWith(data)));
				if (item == null)
				{
					return -1L;
				}

				// MK3 further part of splited contents.
				if (item.Files.IsMk25Files)
				{
					// For Mk2.5 contents the upload size is the whole group.
					return item.GetTotalSize();
				}

				// Otherwise it is the size of the group's first file, since index 0 below
				// FileIndex is read as local index 0.
				return item.GetSize(0);
			}
			catch
			{
				return -1L;
			}
		}
		//========================================================================
		public void NextFile()
		{
		}
		//========================================================================
		public void NextFileList()
		{
			// Moves on one group, then skips any that the offload rules hold back.
			this.curListIndex++;

			//アップロード待ちのコンテンツの検出を行う
			this.NextCueingFileList();
		}

		//========================================================================
		public void NextCueingFileList()
		{
			// If every remaining group is waiting, curListIndex ends at Count, which the range
			// checks treat as finished.
			while (0 <= this.curListIndex && this.curListIndex < this.fileList.Count)
			{
				if (this.fileList[this.curListIndex].UpStatus != FileInformation.UploadStatus.OffloadWait)
				{
					// Loads the sizes still unknown for the group about to upload, so size-based
					// progress and time use real values.
					this.fileList[this.curListIndex].UpdateSizeList();
					break;
				}

				this.curListIndex++;
			}
		}

		//========================================================================
		public string[] GetFileList()
		{
			try
			{
				// Bounded by uploadEndIndex rather than Count, so groups added after InitUpload
				// are not offered for upload.
				if (0 > this.curListIndex || this.curListIndex >= this.uploadEndIndex)
				{
					return null;
				}
				return this.fileList[this.curListIndex].FileList;
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public string[] GetUploadFileList()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.uploadEndIndex)
				{
					return null;
				}
				return this.fileList[this.curListIndex].UploadFileList;
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public FileInformation GetCurrentFileInformation()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.uploadEndIndex)
				{
					return null;
				}
				return this.fileList[this.curListIndex];
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public bool IsRestorationFailure()
		{
			try
			{
				// These state getters use the live Count, unlike the upload-list getters bounded
				// by uploadEndIndex.
				if (0 > this.curListIndex || this.curListIndex >= this.fileList.Count)
				{
					return false;
				}
				return this.fileList[this.curListIndex].RestorationFailure;
			}
			catch
			{
				return false;
			}
		}

		//========================================================================
		public bool IsRestoration()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.fileList.Count)
				{
					return false;
				}
				return this.fileList[this.curListIndex].Restoration;
			}
			catch
			{
				return false;
			}
		}
		//========================================================================
		public long[] GetSizeList()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.fileList.Count)
				{
					return null;
				}
				return this.fileList[this.curListIndex].SizeList;
			}
			catch
			{
				return null;
			}
		}
		//========================================================================
		public long GetCurrentFileSize()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.fileList.Count)
				{
					return 0;
				}
				// The global current index is rebased by GetSize into the group's local position.
				return this.fileList[this.curListIndex].GetSize(this.GetCurrentIndex());
			}
			catch
			{
				return 0;
			}
		}

		//========================================================================
		public bool UpdateFileList(IVpuControl control, IICVActiveXAPI activeX, string actXKey, FileInformation.HddBufferingStatus defaultStatus)
		{
			// The cancel flag passed here is local and never set, so this overload cannot be
			// cancelled.
			bool dummy = false;
			return this.UpdateFileList(control, activeX, actXKey, defaultStatus, ref dummy);
		}

		//========================================================================
		public bool UpdateFileList(IVpuControl control, IICVActiveXAPI activeX, string actXKey, FileInformation.HddBufferingStatus defaultStatus, ref bool isCancel)
		{
			return this.UpdateFileList(control, activeX, actXKey, defaultStatus, true, ref isCancel);
		}

		//========================================================================
		public bool UpdateFileList(IVpuControl control, IICVActiveXAPI activeX, string actXKey, FileInformation.HddBufferingStatus defaultStatus, bool isWait, ref bool isCancel)
		{
			bool wait = false;
			if (isWait)
			{
				// False means the caller cancelled while waiting for another update.
				if (!this.waitUpdateFileList(ref isCancel, out wait))
				{
					return false;
				}
				// Another update finished while this one waited, so its result stands and this
				// call does no work.
				if (wait)
				{
					return true;
				}
			}
			else
			{
				lock (this._lockUpdatingFlag)
				{
					// The non-waiting path gives up at once if an update is running; it does not
					// claim the flag itself.
					if (this._isFileListUpdating)
					{
						return false;
					}
				}
			}
			// Runs the update; its finally block clears the flag whichever path set it.
			return this.updateFileList(control, activeX, actXKey, defaultStatus, ref isCancel);
		}

		//========================================================================
		private bool waitUpdateFileList(ref bool isCancel, out bool wait)
		{
			wait = false;
			while (true)
			{
				lock (this._lockUpdatingFlag)
				{
					// Only a caller that got the flag on its first check claims it; a caller that
					// had to wait leaves it free and reports wait as true.
					if (!this._isFileListUpdating)
					{
						if (!wait)
						{
							this._isFileListUpdating = true;
						}
						break;
					}
					wait = true;
				}
				// Polls every 10 ms; cancellation is checked only after sleeping, so a free flag
				// is always taken first.
				System.Threading.Thread.Sleep(10);

				if (isCancel)
				{
					return false;
				}
			}
			return true;
		}

		//========================================================================
		private bool updateFileList(IVpuControl control, IICVActiveXAPI activeX, string actXKey, FileInformation.HddBufferingStatus defaultStatus, ref bool isCancel)
		{
			try
			{
				// Drops any earlier ClearFileList(true) request so it does not cancel this new
				// update.
				this._cancelUpdate = false;

				StreamFiles[] list;
				if (!this.getUrlList(control, out list, ref isCancel))
				{
					return false;
				}

				// Cancellation is checked between the two phases as well as inside them.
				if (isCancel || _cancelUpdate)
				{
					return false;
				}

				if (!this.updateSdFileInfo(control, activeX, actXKey, defaultStatus, list, ref isCancel))
				{
					return false;
				}

				//サイズを計算する
				this.updateTotalSize();
			}
			finally
			{
				// Cleared on success, failure and exception alike, so a failed update does not
				// block later ones.
				lock (this._lockUpdatingFlag)
				{
					this._isFileListUpdating = false;
				}
			}

			return true;
		}

		//========================================================================
		private bool getUrlList(IVpuControl control, out StreamFiles[] list, ref bool isCancel)
		{
			if (this.fileList == null)
			{
				this.fileList = new List<FileInformation>();
			}

			if (this.fileListORG == null)
			{
				this.fileListORG = new List<FileInformation>();
			}

			ResultCode res = ResultCode.Success;
			list = null;

			// Start time for the retry window; masking with Int32.MaxValue on both sides keeps the
			// elapsed time correct across tick wrap-around.
			int chk = Environment.TickCount & Int32.MaxValue;
			do
			{
				if (isCancel || this._cancelUpdate)
				{
					return false;
				}

				// -1 requests the whole list, sorted ascending.
				res = control.GetUrlList(-1, out list, SortType.AscendingOrder);
				if (list == null || list.Length == 0)
				{
					// An empty result not caused by CannotConnectSamba clears both lists; only a
					// non-null empty success lets the update go on with an empty list.
					if (res != ResultCode.CannotConnectSamba)
					{
						this.fileList.Clear();
						this.fileListORG.Clear();
						return (list != null && res == ResultCode.Success);
					}
				}
				// Any result other than CannotConnectSamba ends the retries, including an error
				// code with a non-empty list.
				if (res != ResultCode.CannotConnectSamba)
				{
					//Sambaなら正常終了
					break;
				}
				int tmp = Environment.TickCount & Int32.MaxValue;
				// Waits 2 seconds between attempts; attempts repeat until 60 seconds have passed
				// since the first one.
				while ((((Environment.TickCount & Int32.MaxValue) - tmp) & Int32.MaxValue) < 2000)
				{
					//休憩
					System.Threading.Thread.Sleep(10);
				}
			} while ((((Environment.TickCount & Int32.MaxValue) - chk) & Int32.MaxValue) < 60 * 1000);

			// Still unreachable after the window: both lists are emptied and the update fails.
			if (res == ResultCode.CannotConnectSamba)
			{
				FESDK.GetLogging().OutputErrLogging("not able to acquire a list.");
				this.fileList.Clear();
				this.fileListORG.Clear();
				return false;
			}

			return true;
		}

		//========================================================================
		private bool updateSdFileInfo(
			IVpuControl control,
			IICVActiveXAPI activeX,
			string actXKey,
			FileInformation.HddBufferingStatus defaultStatus,
			StreamFiles[] list,
			ref bool isCancel)
		{
			var tmpFileList = new List<FileInformation>();
			int fileCnt = 0;

			////固有Init
			OFFBase.OffloadCtrlManager ctlMng = new OFFBase.OffloadCtrlManager();
			// Offload rules are loaded only for Ver40 and later and only when an upload address is
			// known; otherwise chkInfo stays null and every group keeps device order and is
			// allowed to upload.
			if (control.GetVpuVersion() >= VpuType.Ver40)
			{
				SystemInfo sysInfo;
				ResultCode res = control.NotifyCommand.SGGetSystemInfo(out sysInfo);
				if (res != ResultCode.Success)
				{
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] SGGetSystemInfo Failer. res={0}"
																	, res));
					// Returning true without touching the lists keeps the previous list, and
					// updateFileList still recomputes the total size.
					return true;
				}

				// The rule service is reached through this address; an empty value skips rules
				// entirely.
				string uploadIPAddress = control.GetBECommunicationInterface().GetUploadIPAddress();
				if (!string.IsNullOrEmpty(uploadIPAddress))
				{
					BES.Base.OffloadRuleCheckInfo chkInfo = this.getOffloadRuleCheckInfo(sysInfo.RecorderSerialNumber, uploadIPAddress);
					if (chkInfo == null)
					{
						// Rule data could not be built, so as above the old list is kept.
						return true;
					}
					ctlMng.chkInfo = chkInfo;
				}
			}

			lock (this.lockObj)
			{
				for (int i = 0; i < list.Length; i++)
				{
					if (isCancel || this._cancelUpdate)
					{
						return false;
					}

					// Entries failing the path check are left out of the list and the file count.
					if (!this.checkFilePath(list[i]))
					{
						continue;
					}

					////コンテンツ毎固有
					bool find = false;

					// no upload event files(included bookmark file) -> delete after continue uploading.
					if (list[i].checkMk3NoUploadAndDeleteNonStreamEventForDelete(list[i].BaseDir))
					{
						// remove file list data.
						string[] delUrlList = { list[i].BaseFile };
						// Contents with nothing to upload are deleted on the device and skipped;
						// the result is only logged.
						ResultCode delRes = control.DeleteFile(delUrlList);
						FESDK.GetLogging().OutputProcLogging(string.Format("### Delete non stream files contents.[VFTP] ({0}) DeleteStatus={1}"
						 , list[i].BaseDir, delRes));
						// Skipped contents get no FileIndex, so the following groups stay
						// contiguous.
						continue;
					}

					OFFBase.OffloadCtrlData chkData = new OFFBase.OffloadCtrlData();
					// Defaults to allowed so contents pass when no rules are loaded.
					chkData.OffloadUploadOK = true;
					if (ctlMng.chkInfo != null)
					{
						StreamFiles target = list[i];

						bool ret;
						if (target.IsMk25Files && target.RestorationFailure)
						{
							//Mk2.5の復元できなかった場合はコンテンツを必ずアップロードする
							ret = true;
						}
						else
						{
							// Can also fill the record end time and the classification names used
							// for ordering below.
							ret = this.checkOffloadRule(control, (BES.Base.OffloadRuleCheckInfo)ctlMng.chkInfo, target, ref chkData);
						}
						chkData.OffloadUploadOK = ret;
					}

					string chkKey = list[i].BaseFile;
					// Keyed by BaseFile; a second entry with the same BaseFile makes Add throw,
					// and nothing in this method catches it.
					ctlMng.offloadCtrlDict.Add(chkKey, chkData);

					FileInformation info = new FileInformation(control, activeX, actXKey);
					info.SetFiles(list[i]);
					// FileIndex is the running file count, so groups built in this order hold
					// contiguous global ranges.
					info.FileIndex = fileCnt;
					foreach (var item in this.fileList)
					{
						// Matches a group of the previous list by the string value of its first
						// file.
						if (info.GetFile(info.FileIndex) == item.GetFile(item.FileIndex))
						{
							find = true;

							this.updateFileInformation(item, ref info);
							if (info.UpStatus == FileInformation.UploadStatus.OffloadWait)
							{
								// A carried-over OffloadWait is reset, so the rule result decides
								// it again below.
								info.UpStatus = FileInformation.UploadStatus.Ready;
							}
							break;
						}
					}

					if (!find)
					{
						// New groups take the caller's default buffering status for every file.
						info.HddBufStatus = defaultStatus;
						info.UpStatus = FileInformation.UploadStatus.Ready;
					}

					if (!chkData.OffloadUploadOK)
					{
						// Rule failure wins over both cases above.
						info.UpStatus = FileInformation.UploadStatus.OffloadWait;
					}

					//サイズが0やマイナスのファイルをリストから削除する
					for (int j = 0; j < info.GetFileNum(); j++)
					{
						if (isCancel || this._cancelUpdate)
						{
							return false;
						}

						// Reading SizeList queries the device for unknown sizes, so zero, negative
						// and failed (-1) sizes are all removed here.
						if (0 >= info.SizeList[j])
						{
							FESDK.GetLogging().OutputErrLogging(string.Format("Remove size 0 file.(FileName:{0})", info.FileList[j]));
							info.RemoveFile(j);
							// After RemoveFile shifts later entries down, the same position is
							// checked again.
							j--; // 1つ減らしたので補正：直後の項目を再チェックする
						}
					}

					//サイズが0のファイルが全て削除されていたらInfoの処理をスキップする
					if (info.IsAvailableContents)
					{
						// Groups left with no usable contents add neither files nor an entry.
						fileCnt += info.GetFileNum();
						tmpFileList.Add(info);
					}

					// Removing files can change BaseFile, so the rule data is re-keyed to the new
					// name the ordering loops look up.
					if (chkKey.Equals(info.Files.BaseFile) == false)
					{
						ctlMng.offloadCtrlDict.Remove(chkKey);
						chkKey = info.Files.BaseFile;
						ctlMng.offloadCtrlDict.Add(chkKey, chkData);
					}
				}

				// Saved before ordering, so GetFileListAll keeps build order.
				this.fileListORG = tmpFileList;
				// オフロードルールに従っているか評価する。
				if (ctlMng.chkInfo != null)
				{
					BES.Base.OffloadRuleCheckInfo chkInfo = (BES.Base.OffloadRuleCheckInfo)ctlMng.chkInfo;
					var resList = new List<FileInformation>();
					//分類順でアップロードを開始するloop
					foreach (var item in chkInfo.classifyOrderList)
					{
						// For each classification name in rule order, appends the groups whose
						// bookmark holds it, each group once; with order A, B, group1 {B}, group2
						// {A, B} and group3 {} this gives group2 then group1, and group3 is added
						// by the next loop.
						for (int i = 0; i < tmpFileList.Count; i++)
						{
							FileInformation info = tmpFileList[i];
							string chkKey = info.Files.BaseFile;

							OFFBase.OffloadCtrlData chkData = ctlMng.offloadCtrlDict[chkKey];
							if (chkData.IsOrderChecked == false)
							{
								if (chkData.ClassifyNameList.Contains(item))
								{
									resList.Add(info);
									chkData.IsOrderChecked = true;
								}
							}
						}
					}

					// 残りの評価対象を追加する。
					// 分類名を持たないファイルの場合は、分類名リストが0件なので、ここにはいる。
					for (int i = 0; i < tmpFileList.Count; i++)
					{
						FileInformation info = tmpFileList[i];
						string chkKey = info.Files.BaseFile;
						// Groups not yet placed, including those with no classification names,
						// follow in build order.
						if (ctlMng.offloadCtrlDict.ContainsKey(chkKey))
						{
							OFFBase.OffloadCtrlData chkData = ctlMng.offloadCtrlDict[chkKey];
							if (!chkData.IsOrderChecked)
							{
								resList.Add(info);
								chkData.IsOrderChecked = true;
							}
						}
					}
					// The list is replaced, not edited, so a reader holding the old reference
					// keeps a consistent list.
					this.fileList = resList;
				}
				else
				{
					this.fileList = tmpFileList;
				}
				// Counts only kept groups, matching the FileIndex values handed out above.
				this.fileTotalNum = fileCnt;
			}

			return true;
		}

		//========================================================================
		private BES.Base.OffloadRuleCheckInfo getOffloadRuleCheckInfo(string hardwareSerialNo, string uploadServerip)
		{

			if (string.IsNullOrEmpty(hardwareSerialNo))
			{
				FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Param Failer. hardwareSerialNo={0}", hardwareSerialNo));
				return null;
			}

			if (string.IsNullOrEmpty(uploadServerip))
			{
				FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Param Failer. uploadServerip={0}", uploadServerip));
				return null;
			}

			using (BES.Base.ISetManager ISetManager = BES.Base.CreateBaseInstance.CreateSetManager())
			{
				// The settings service is reached at the upload address on a fixed port.
				ISetManager.OnlyHost = uploadServerip;
				ISetManager.OnlyPort = 11220;

				BES.Base.OtherSetting otherInfo = null;
				using (BES.Base.ISettingsManager ISettingsManager = BES.Base.CreateBaseInstance.CreateSettingsManager(true))
				{
					BES.Base.DBErrorInfo dbError = null;
					// Offload settings come first, since every later step builds on them.
					BES.ErrorID.BesErrorID errID = ISettingsManager.GetOtherSetting(out otherInfo, out dbError);
					if (!BES.ErrorID.BesErrorUtl.IsSuccess(errID))
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] GetOtherSetting Failer. ret={0}", errID));
						//失敗の場合は続行不可能なので、中止する。
						return null;
					}
					FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] Get BES Info. {0}", otherInfo.toStringOffloadSetting()));
				}

				DateTime besUtcNow;
				// The server's own UTC time is the reference for the period checks, not the local
				// clock.
				if (!DateTime.TryParse(otherInfo.besDateTimeUtcNow, out besUtcNow))
				{
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] BESDateTime Parse Failer. val={0}, "
																	, otherInfo.besDateTimeUtcNow));
					return null;
				}
				// Built in three steps (defaults, machine group, classification order); any failed
				// step returns null and rules are skipped for this update.
				BES.Base.OffloadRuleCheckInfo chkInfo = new BES.Base.OffloadRuleCheckInfo(besUtcNow);
				chkInfo.setDefaultValue(otherInfo);

				using (BES.Base.IMachineManager IMachineManager = BES.Base.CreateBaseInstance.CreateMachineSetting(true))
				{
					BES.Base.DBErrorInfo dbError = null;
					BES.Base.OffloadRuleMachineGroupSearchParam param = new BES.Base.OffloadRuleMachineGroupSearchParam();
					param.sysID = BES.Utility.BesEnviroment.SystemID;
					param.serialNo = hardwareSerialNo;
					BES.Base.OffloadRuleMachineGroupSearchResult res;
					BES.ErrorID.BesErrorID errID = IMachineManager.SearchOffloadRuleMachineGroup(param, out res, out dbError);
					if (!BES.ErrorID.BesErrorUtl.IsSuccess(errID))
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] GetOffloadInfo Failer. ret={0}", errID));
						return null;
					}
					// Applies the settings of the machine group found for this recorder's serial
					// number.
					chkInfo.setGroupValue(res);
				}

				using (BES.Base.IClassifyManager IClassifyManager = BES.Base.CreateBaseInstance.CreateClassifyManager(true))
				{
					BES.Base.DBErrorInfo dbError = null;
					BES.Base.ClassifySearchParam param = new BES.Base.ClassifySearchParam();
					param.sysID = BES.Utility.BesEnviroment.SystemID;

					BES.Base.ClassifySearchResult res;
					BES.ErrorID.BesErrorID errID = IClassifyManager.SearchList(param, out res, out dbError);
					if (!BES.ErrorID.BesErrorUtl.IsSuccess(errID))
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] ClassifySearchList Failer. ret={0}", errID));
						return null;
					}
					// Gives the classification order that the list ordering in updateSdFileInfo
					// walks.
					chkInfo.setClassifyOrderList(res.info);
				}
				return chkInfo;
			}
		}

		//========================================================================
		private bool checkOffloadRule(IVpuControl control, BES.Base.OffloadRuleCheckInfo chkInfo, StreamFiles target, ref OFFBase.OffloadCtrlData ctrlDat)
		{
			//vpu50対応か、Mk3対応かで判定する。
			if (!target.IsMk25Files)
			{
				// With offload off, non-Mk2.5 contents always upload and carry no end time.
				if (!chkInfo.isExecOffload())
				{
					ctrlDat.UtcRecET = DateTime.MinValue;
					return true;
				}

				//FAT32以外 かつ　Mk3対応であればメタ情報が取得できるはず
				MetaInfo info = new MetaInfo(); 
				// Requests time zone, MD5 key and record end time from the device metadata.
				info.Mask = MetaInfo.TIME_ZONE | MetaInfo.MD5_KEY1 | MetaInfo.RECORD_END_TIME;
				ResultCode gmres = control.GetFileOperationInterface().GetMetaInfo(target.StreamFile, ref info);
				if (gmres != ResultCode.Success)
				{
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] GetMetaInfo Failer.(Skip contents.) BaseFile={0}, ret={1}"
						, target.BaseFile, gmres));
					//ほかがの場合は除外
					return false;
				}

				// Base names ending in L hold a local end time that is converted to UTC using the
				// stored zone; others are used as stored.
				if (System.IO.Path.GetFileNameWithoutExtension(target.BaseFile).ToUpper().EndsWith("L"))
				{
					ctrlDat.UtcRecET = COMMON.TimeZoneInfoEx.ConvertTimeToUtc(info.RecordEndTime, info.TimeZone);
				}
				else
				{
					//VPU5
					ctrlDat.UtcRecET = info.RecordEndTime;
				}
			}

			// Contents with a bookmark are judged on its end time and classification count; Mk2.5
			// contents reach this point without a metadata read.
			if (!String.IsNullOrEmpty(target.BookmarkFile))
			{
				if (!chkInfo.isExecOffload())
				{
					ctrlDat.UtcRecET = DateTime.MinValue;
					return true;
				}

				// bookmarkを事前読み込みを行う
				if (!this.preReadBookmark(control, target.IsMk25Files, target.BookmarkFile, ref ctrlDat))
				{
					// A failed pre-read holds the contents back.
					return false;
				}

				//以下ルール対象の場合は除外
				// rule-1:評価日時以後のコンテンツの場合
				// rule-2:分類番号が存在するコンテンツの場合。
				if (chkInfo.checkWithInPeriod(ctrlDat.UtcRecET, ctrlDat.NumClassify))
				{
					// Contents still inside the period are held in OffloadWait rather than
					// uploaded.
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Within The Period.(Skip contents.) BaseFile={0}", target.BaseFile));
					return false;
				}
				//対象外
			}
			else
			{
				// Without a bookmark, Mk2.5 contents cannot be judged.
				if (target.IsMk25Files)
				{
					//Mk2.5の復元できなかった場合はコンテンツを必ずアップロードする
					//ごみコンテンツが誤動作でオフロードされる可能性があるが
					//後で事故が起こるよりはマシと判断
					if (target.RestorationFailure)
					{
						// Failed restorations always upload.
						return true;
					}
					// All other Mk2.5 contents without a bookmark are held back.
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] BookmarkFile None.(Skip contents.) BaseFile={0}", target.BaseFile));
					//無常ルールの場合はスキップする。
					return false;
				}
				else
				{
					// Non-Mk2.5 contents without a bookmark are judged on the metadata end time
					// alone, with zero classifications.
					if (chkInfo.checkWithInPeriod(ctrlDat.UtcRecET, 0))
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Within The Period.(Skip contents.) BaseFile={0}", target.BaseFile));
						//無常ルールの場合はスキップする。
						return false;
					}
				}
				//対象外
			}
			// True keeps OffloadUploadOK set, so the group is Ready rather than OffloadWait.
			return true;
		}

		//========================================================================
		private bool preReadBookmark(IVpuControl control, bool isMk3, string bmVPUPath, ref OFFBase.OffloadCtrlData ctrlDat)
		{
			// Each call gets its own temp folder, which the finally block deletes on every return
			// path.
			string bkTmpDir = Utl2.TempManager.GetUniqTempFolder(Path.GetTempPath());
			if (string.IsNullOrEmpty(bkTmpDir))
			{
				FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Can't create TmpDir. TmpDirBase={0}, bmVPUPath={1}, isMk3={2}"
																, Path.GetTempPath(), bmVPUPath, isMk3));
				return false;
			}

			// The bookmark is saved under its own name inside the temp folder.
			string bkTmpFile = Path.Combine(bkTmpDir, Path.GetFileName(bmVPUPath));

			try
			{
				//bookmarkを事前読み込みを行う
				string ccTargetFile = control.ConvertInternalPathToInCarVideoXPath(bmVPUPath, false);
				FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] PreRead Start. bmVPUPath={0}, bmTmpPath={1}"
																, bmVPUPath, bkTmpDir));

				bool isCancel = false;
				// The cancel flag is a local false, so this download runs to completion or
				// failure.
				ResultCode res = control.DownloadFile(ccTargetFile, bkTmpFile, isCancel);
				if (res != ResultCode.Success)
				{
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] PreRead Failer.(Skip contents.) res={0}, bmVPUPath={1}, bmTmpPath={2}"
																	, res, bmVPUPath, bkTmpDir));
					return false;
				}
				FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] PreRead Success. res={0}, bmVPUPath={1}, bmTmpPath={2}"
																, res, bmVPUPath, bkTmpDir));

				COMMON.ICV_XML_Parser parser = new COMMON.ICV_XML_Parser();
				try
				{
					// Any open or parse failure holds the contents back.
					bool retOpen = parser.Open(bkTmpFile);
					if (retOpen == false)
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Open Failer.(Skip contents.) bmTmpFile={0}", bkTmpFile));
						return false;
					}

					//Mk3の場合はoot時刻を取得
					if (isMk3)
					{
						COMMON.RecInfo recInfo = null;
						// Only done when isMk3 is set; the caller passes IsMk25Files here.
						if (!parser.GetRecInfo(out recInfo))
						{
							FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] GetRecInfo Failer.(Skip contents.) bmTmpFile={0}", bkTmpFile));
							return false;
						}

						//RecInfoがない場合は見つかった書籍の中で最小の時刻にしていていたが
						//途中から録画を開始したコンテンツ（たとえば分割されたコンテンツの最終）は元の録画開始時刻が不明な状態で
						//that of minimum in classification is wrong in the worst case.
						//we need to check out-of-directly time. so set MinValue.
						if (recInfo == null || recInfo.RecordET.HasValue == false)
						{
							FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] RecInfo None.(RecET=MinValue) bmTmpFile={0}", bkTmpFile));
							// No record end time gives MinValue, which the period check then
							// compares.
							ctrlDat.UtcRecET = DateTime.MinValue;
						}
						else
						{
							ctrlDat.UtcRecET = recInfo.RecordET.Value;
						}
					}

					//分類一覧取得
					COMMON.ClassifyList cList = null;
					// The classification list is read for every kind of contents.
					if (!parser.GetClassifyList(out cList))
					{
						FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] GetClassifyList Failer.(Skip contents.) bmTmpFile={0}", bkTmpFile));
						return false;
					}

					//分類はMk2.5では0で しかし　どちらの場合シーンマーカーのみの場合もあるので０または存在不申告の近似処理
					if (null != cList)
					{
						// A null list leaves NumClassify as it was.
						ctrlDat.NumClassify = cList.Count;
					}
					FESDK.GetLogging().OutputProcLogging(string.Format("***[ClsChk] Classify Num={0}, bmTmpFile={1}", ctrlDat.NumClassify, bkTmpFile));

					//分類毎の
					//分類名を保持する
					if (cList != null)
					{
						foreach (COMMON.Classify item in cList.Values)
						{
							// Keeps each EventType once; ordering only tests membership.
							if (!ctrlDat.ClassifyNameList.Contains(item.EventType))
							{
								ctrlDat.ClassifyNameList.Add(item.EventType);
							}
						}
					}
					return true;
				}
				catch (Exception ex)
				{
					FESDK.GetLogging().OutputErrLogging(string.Format("***[ClsChk] Error.(Skip contents.) bmTmpFile={0}, ex={1}", bkTmpFile, ex.Message));
					return false;
				}
			}
			finally
			{
				//作成した事前読み込みブックマーク削除
				Utl2.DirFileUtil.DeleteDirectory(bkTmpDir);
			}
		}

		//========================================================================
		private void updateTotalSize()
		{
			this.totalSize = 0;
			// Groups removed by updateSdFileInfo are already gone, so only kept groups count.
			this.totalSize = this.fileList.Sum(item => item.GetTotalSize());
		}

		//========================================================================
		private bool checkFilePath(StreamFiles file)
		{
			// MK2.5のコンテンツが循環上書き中に動画作成されていた場合は判定をスキップする。
			// これらのコンテンツは、アップロードの際には存在しないストリームファイル、不正なメタファイル名となって
			// OFFLOADエラーになっていが、Mk2.5の場合は、循環録画中で動画化されていた場合でも
			if (!file.IsMk25Files || !file.RestorationFailure)
			{
				// 先頭のファイルパスが無効な物はスキップする
				if (!VideoFileTransferProgress.CheckFilePath(file.BaseFile))
				{
					// Mk2.5 contents with failed restoration skip both checks and are always
					// accepted.
					return false;
				}

				// Contents whose stream file ends in .av$ are rejected.
				if (file.StreamFile != null
					&& file.StreamFile.EndsWith(".av$", StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}

			return true;
		}

		//========================================================================
		private void updateFileInformation(FileInformation oldInfo, ref FileInformation newInfo)
		{
			// Carries upload status over whole; per-file values follow below.
			newInfo.UpStatus = oldInfo.UpStatus;
			for (int i = 0; i < oldInfo.FileList.Length; i++)
			{
				string fileName = oldInfo.FileList[i];
				// Buffering status is copied only for names that the new group also has, since
				// SetHddBufferingStatus ignores unknown names.
				if (oldInfo.HddBufStatusList.ContainsKey(fileName))
				{
					newInfo.SetHddBufferingStatus(fileName, oldInfo.HddBufStatusList[fileName]);
				}

				// Sizes are copied only when every old size is known, which saves device size
				// queries for groups seen before.
				if (oldInfo.HasSize)
				{
					// Only .av* stream files and meta files take old sizes, matched by file name
					// suffix.
					if (System.IO.Path.GetExtension(fileName).StartsWith(".av", StringComparison.OrdinalIgnoreCase) || EventUtility.IsMetaFile(fileName))
					{
						newInfo.SetSize(fileName, oldInfo.SizeList[i]);
					}
				}
			}
		}

		//========================================================================
		public void ClearFileList(bool isForce)
		{
			if (isForce)
			{
				// Forcing also aborts an update in progress, which polls this flag.
				this._cancelUpdate = true;
			}

			lock (this.lockObj)
			{
				// Empties the existing lists in place, so any reference taken earlier sees them
				// empty too.
				this.fileList.Clear();
				this.fileListORG.Clear();
			}
		}

		//========================================================================
		/// <summary>
		/// VFTPで保持している 動画ファイルリストを返す。
		/// Get the video file list retained in VFTP.
		/// </summary>
		/// <returns></returns>
		public FileInformation[] GetFileListAll()
		{
			// Returns a copy, so callers cannot change the stored list.
			return this.fileListORG.ToArray();
		}
		//========================================================================
		public bool ChangeBufferState(string fileName, FileInformation.HddBufferingStatus status)
		{
			lock (this.lockObj)
			{
				// The same suffix match as the buffering checks finds the group.
				FileInformation item = this.fileList.Find(fitem => fitem.Files.GetFileList().ToList().Exists(data => fileName.EndsWith(data)));
				if (item == null)
				{
					return false;
				}

				FileInformation.HddBufferingStatus oldBuffState = item.HddBufStatus;

				// An exporting group ignores status changes except Error; the per-file update
				// needs fileName to equal a key exactly.
				if (item.UpStatus != FileInformation.UploadStatus.Exporting || status == FileInformation.HddBufferingStatus.Error)
				{
					item.SetHddBufferingStatus(fileName, status);
				}

				// Once buffering has started or finished, sizes still unknown are loaded.
				if (item.HddBufStatus != FileInformation.HddBufferingStatus.No
					&& item.HddBufStatus != FileInformation.HddBufferingStatus.Disabled)
				{
					item.UpdateSizeList();
				}
				// Reports a change in the group's overall status, not the file's; with two files
				// at No, setting one to Yes returns false and setting the second returns true.
				return (oldBuffState != item.HddBufStatus);
			}
		}

		//========================================================================
		public bool ChangeBufferStateAll(string fileName, FileInformation.HddBufferingStatus status)
		{
			lock (this.lockObj)
			{
				FileInformation item = this.fileList.Find(fitem => fitem.Files.GetFileList().ToList().Exists(data => fileName.EndsWith(data)));
				if (item == null)
				{
					return false;
				}

				return this.ChangeBufferStateAll(item, status);
			}
		}

		//========================================================================
		public bool ChangeBufferStateAll(FileInformation fileInfo, FileInformation.HddBufferingStatus status)
		{
			// An exporting group keeps its status and reports no change.
			if (fileInfo.UpStatus == FileInformation.UploadStatus.Exporting)
			{
				return false;
			}

			FileInformation.HddBufferingStatus oldBuffState = fileInfo.HddBufStatus;
			// The setter overwrites every file entry in the group.
			fileInfo.HddBufStatus = status;

			if (fileInfo.HddBufStatus != FileInformation.HddBufferingStatus.No
				&& fileInfo.HddBufStatus != FileInformation.HddBufferingStatus.Disabled)
			{
				fileInfo.UpdateSizeList();
			}
			// True only when the group's overall status changed.
			return (oldBuffState != fileInfo.HddBufStatus);
		}

		//========================================================================
		public void ChangeUploadState(string fileName, FileInformation.UploadStatus status)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}

			// Files are compared by key, so several names of one contents item reach the same
			// group.
			string key = GetFileKey(fileName);
			lock (this.lockObj)
			{
				for (int i = 0; i < this.fileList.Count; i++)
				{
					// Only the first matching group is updated.
					if (isEqualFileKey(key, this.fileList[i]))
					{
						this.fileList[i].UpStatus = status;
						break;
					}
				}
			}
		}
		//========================================================================
		public void SetDeletable(string fileName, bool deletable)
		{
			string key = GetFileKey(fileName);
			lock (this.lockObj)
			{
				// Same key match as ChangeUploadState; an unknown file is left alone.
				FileInformation item = this.fileList.Find(fileInfo => isEqualFileKey(key, fileInfo));
				if (item != null)
				{
					item.IsDeletable = deletable;
				}
			}
		}
		//========================================================================
		public bool GetDeletable(string fileName)
		{
			string key = GetFileKey(fileName);
			lock (this.lockObj)
			{
				FileInformation item = this.fileList.Find(fileInfo => isEqualFileKey(key, fileInfo));
				if (item != null)
				{
					return item.IsDeletable;
				}
				// A file in no group counts as deletable, although new groups start not deletable.
				return true;
			}
		}

		//========================================================================
		public bool CanDeleteContents(string delUrl)
		{
			// not folder
			if (!EventFolderInfo.IsEventFolder(delUrl))
			{
				// file delete
				return this.GetDeletable(delUrl);
			}

			// get delete event folder list.
			string[] delPathList = this.GetDeleteUrl(delUrl);

			// get delete event id list
			List<string> delEventIdList = delPathList.ToList().ConvertAll(item =>
			{
				// Each folder path is reduced to its event id.
				EventFolderInfo itemInfo = new EventFolderInfo(item);
				return itemInfo.EventId;
			});

			// get delete target file item.
			List<FileInformation> delInfoList = this.fileList.FindAll(item => item.Files.FolderInfos.Exists(folderInfo => delEventIdList.Contains(folderInfo.EventId)));

			// Every group sharing any of these event ids must allow deletion; when none match,
			// TrueForAll returns true.
			return delInfoList.TrueForAll(item => item.IsDeletable);
		}
		//========================================================================
		public string[] GetDeleteUrl(string delUrl)
		{
			// not folder
			if (!EventFolderInfo.IsEventFolder(delUrl))
			{
				return new string[] { delUrl };
			}

			// Non-event paths are returned unchanged above; event folders are matched to a group
			// by key.
			string key = GetFileKey(delUrl);
			// info is null when no list matches the key.
			FileInformation info = this.fileList.Find(item => isEqualFileKey(key, item));

			// event not combined or not combined event files.
			if (null == info || DividedType.Combined != info.Files.DividedType || RecType.EventPHA != info.Files.RecType)
			{
				// Only a combined EventPHA group expands to its folder paths; anything else is
				// returned as given.
				return new string[] { delUrl };
			}

			List<string> retList = new List<string>();

			// combined event.
			EventFolderInfo phvInfo = info.Files.FolderInfos.Find(item => RecType.EventPHV == item.RecType);
			// Either folder may be missing, so the result can hold zero, one or two paths.
			EventFolderInfo phaInfo = info.Files.FolderInfos.Find(item => RecType.EventPHA == item.RecType);

			// phv/pha each folder is independent entity.
			// add PHV ＆ PHA each URL.
			if (null != phvInfo)
			{
				retList.Add(phvInfo.Path);
			}

			if (null != phaInfo)
			{
				retList.Add(phaInfo.Path);
			}

			return retList.ToArray();
		}

		//========================================================================
		public void InitUpload()
		{
			// Fixes the group count the upload will cover; groups added by a later update are
			// ignored until the next InitUpload.
			this.uploadEndIndex = this.fileList.Count;

			//アップロードの順番はアップロード開始順(Index順)とする
			this.curListIndex = 0;
			// The counters start over, so progress and time begin fresh and lastCurPrg does not
			// carry over.
			this.curIndex = -1;
			this.lastCurPrg = 0;
			this.lastTotalPrg = 0;
			this.lastRemainTime = 0;
			this.lastCalcRemainListIdx = 0;
			this.lastCalcRemainTime = 0;
			foreach (var item in this.fileList)
			{
				// Groups held by the offload rules stay held; every other group becomes Ready,
				// even one marked Done or Error.
				if (item.UpStatus != FileInformation.UploadStatus.OffloadWait)
				{
					item.UpStatus = FileInformation.UploadStatus.Ready;
				}
			}
		}

		//========================================================================
		public FileInformation.HddBufferingStatus GetCurrentBufferStatus()
		{
			try
			{
				if (0 > this.curListIndex || this.curListIndex >= this.uploadEndIndex)
				{
					// Out of range counts as Error, so callers do not wait on a missing group.
					return FileInformation.HddBufferingStatus.Error;
				}
				return this.fileList[this.curListIndex].HddBufStatus;
			}
			catch
			{
				return FileInformation.HddBufferingStatus.Error;
			}
		}

		/// <summary>
		/// 指定したのファイルがアップロード待ちであるかを取得する。
		/// <param name="fileIndex">アップロード対象ファイル群のインデックス</param>
		/// </summary>
		//========================================================================
		public bool IsWaitingFile(int fileIndex)
		{
			// True for any global index up to the last file of the group now transferring; with
			// groups at 0 (4 files) and 4 (3 files) and the current file in the second, 5 is
			// waiting and 7 is not.
			if (fileIndex <= this.getCurrentWaitingIndex())
			{
				return true;
			}
			return false;
		}

		//========================================================================
		private int getCurrentWaitingIndex()
		{
			try
			{
				IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
				if (fileTransferProgress == null)
				{
					return 0;
				}

				string target = Path.GetFileName(fileTransferProgress.GetCurrentFile());
				for (int i = this.curListIndex; i >= 0; i--)
				{
					int idx = this.fileList[i].FileIndex;
					for (int j = 0; j < this.fileList[i].GetFileNum(); j++)
					{
						if (String.Compare(Path.GetFileName(this.fileList[i].GetFile(idx + j)), target, true) == 0)
						{
							// Returns the last global index of the matched group rather than the
							// file's own index.
							return this.fileList[i].FileIndex + this.fileList[i].GetFileNum() - 1;
						}
					}
				}
				// Not found gives 0, so only global index 0 counts as waiting.
				return 0;
			}
			catch
			{
				return 0;
			}
		}

		#region CHECK AND GET FILE KEY
		//========================================================================
		public static bool CheckFilePath(string file)
		{
			// The path must produce a non-empty key; Mk2.5 names need nothing more, all others
			// must also sit in a date directory.
			if (string.IsNullOrEmpty(GetFileKey(file)))
			{
				return false;
			}

			if (EventUtility.IsMk25File(file))
			{
				return true;
			}

			return checkDateTimeFilePath(file);
		}

		//========================================================================
		private static bool checkDateTimeFilePath(string file)
		{
			if (string.IsNullOrEmpty(file))
			{
				return false;
			}

			try
			{
				// Expects the file name's parent directory to be an eight-digit year, month, day
				// directory.
				int lastSlash = file.LastIndexOf('/');
				if (-1 == lastSlash)
				{
					return false;
				}

				// A path with a single slash has no parent directory and fails.
				int prevSlash = file.LastIndexOf('/', lastSlash - 1);
				if (-1 == prevSlash)
				{
					return false;
				}

				string dateDir = file.Substring(prevSlash + 1, lastSlash - prevSlash - 1).ToLower();
				// Needs at least six characters after the last slash, read as hour, minute and
				// second; a shorter name throws and fails.
				string timeName = file.Substring(lastSlash + 1, 6).ToLower();
				if (8 != dateDir.Length)
				{
					return false;
				}

				int year = int.Parse(dateDir.Substring(0, 4));
				int month = int.Parse(dateDir.Substring(4, 2));
				int day = int.Parse(dateDir.Substring(6, 2));
				int hour = int.Parse(timeName.Substring(0, 2));
				int minute = int.Parse(timeName.Substring(2, 2));
				int second = int.Parse(timeName.Substring(4, 2));
				// Built only to validate; a month of 13 or an hour of 25 throws and the check
				// fails.
				new DateTime(year, month, day, hour, minute, second);
				return true;
			}
			catch
			{
				return false;
			}
		}

		//========================================================================
		private bool isEqualFileKey(string key, FileInformation file)
		{
			// Keys must match exactly, except for combined events.
			string fileKey = GetFileKey(file.Files.BaseFile);
			if (fileKey.Equals(key))
			{
				return true;
			}

			// Combined events match on the second '/' segment, which for event-folder keys of the
			// form slotN/id is the event id.
			if (file.Files.IsCombinedEvent)
			{
				string keyId = key.Split(new char[] { '/' })[1];
				string fileKeyId = fileKey.Split(new char[] { '/' })[1];
				if (keyId.Equals(fileKeyId))
				{
					return true;
				}
			}
			return false;
		}

		//========================================================================
		public static string GetFileKey(string file)
		{
			if (string.IsNullOrEmpty(file))
			{
				return string.Empty;
			}

			// Event folders key on slot and event id.
			if (EventFolderInfo.IsEventFolder(file))
			{
				try
				{
					EventFolderInfo folderInfo = new EventFolderInfo(file);
					// slot{n}/{id} lets files of the same event in different subfolders match each
					// other.
					return string.Format("slot{0}/{1}", folderInfo.SlotNumber, folderInfo.EventId);
				}
				catch
				{
					// An unparsable event folder gives null, not an empty string; callers test
					// with IsNullOrEmpty.
					return null;
				}
			}

			try
			{
				// Without a dot, dotPos is -1, the Substring calls throw and the key is empty.
				int slashPos = file.LastIndexOf('/');
				int dotPos = file.LastIndexOf('.');
				string dir = file.Substring(0, slashPos + 1).ToLower();
				string name = file.Substring(slashPos + 1, dotPos - slashPos - 1).ToLower();
				string ext = file.Substring(dotPos + 1, file.Length - dotPos - 1).ToLower();
				string key = string.Empty;

				// A six-character name, or seven ending in b, keys on its first six characters:
				// 123456 and 123456b both give dir + 123456.
				if (6 == name.Length || (7 == name.Length && 'b' == name[6]))
				{
					key = dir + name.Substring(0, 6);
				}
				else if (7 == name.Length && ('l' == name[6] || 'm' == name[6]))
				{
					// A seventh character of l or m becomes l, so 123456m and 123456l share the
					// key dir + 123456l.
					key = dir + name.Substring(0, 6) + "l";
				}
				else if (8 == name.Length && '0' <= name[7] && name[7] <= '9')
				{
					// Eight-character names with a final digit keep it: 123456b3 gives 123456_3,
					// and 123456m3 gives 123456l3.
					if ('_' == name[6] || 'b' == name[6])
					{
						key = dir + name.Substring(0, 6) + "_" + name[7].ToString();
					}
					else if ('l' == name[6] || 'm' == name[6])
					{
						key = dir + name.Substring(0, 6) + "l" + name[7].ToString();
					}
				}

				if (string.IsNullOrEmpty(key))
				{
					return string.Empty;
				}

				// '#' and '$' in the extension are kept as suffixes, so marked variants get
				// separate keys.
				if (ext.Contains("#"))
				{
					key += "#";
				}

				if (ext.Contains("$"))
				{
					key += "$";
				}

				// For .av* extensions, only six-character names, seven ending in l, or eight with
				// _ or l at index 6 keep a key; for example 123456b.av gives an empty key.
				if (ext.StartsWith("av") && 6 != name.Length)
				{
					if (7 != name.Length || 'l' != name[6])
					{
						if (8 != name.Length || ('_' != name[6] && 'l' != name[6]))
						{
							key = string.Empty;
						}
					}
				}
				return key;
			}
			catch
			{
				return string.Empty;
			}
		}

		//========================================================================
		public static string GetDummyFileKey(string file, long size)
		{
			if (string.IsNullOrEmpty(file))
			{
				return null;
			}

			// Only the exact .av extension (any case) gets a dummy key.
			if (!Path.GetExtension(file).ToLower().Equals(".av"))
			{
				return null;
			}

			string key = null;
			try
			{
				// With no slash, the second LastIndexOf throws and the fallback key is used.
				int lastSlash = file.LastIndexOf('/');
				int prevSlash = file.LastIndexOf('/', lastSlash - 1);
				string dateDir = file.Substring(prevSlash + 1, lastSlash - prevSlash - 1).ToLower();
				if (8 != dateDir.Length)
				{
					throw new FormatException();
				}

				new DateTime(int.Parse(dateDir.Substring(0, 4)), int.Parse(dateDir.Substring(4, 2)), int.Parse(dateDir.Substring(6, 2)));
				key = string.Format("{0}/{1}", dateDir, Path.GetFileNameWithoutExtension(file));
			}
			catch
			{
				// A missing or invalid date directory falls back to zeros, so /x/abc/123456.av
				// with size 10 gives [00000000/123456,10].
				key = string.Format("00000000/{0}", Path.GetFileNameWithoutExtension(file));
			}
			// The size is part of the key, so the same name with a different size gives a
			// different key.
			return string.Format("[{0},{1}]", key, size);
		}
		#endregion

		//========================================================================
		public int GetTransferCurrentFileIndex()
		{
			IFileTransferProgress fileTransferProgress = this.fileTransfer.GetProgress();
			if (fileTransferProgress == null)
			{
				return 0;
			}
			// Passes through the inner index unchanged; 0 when there is no inner progress.
			return fileTransferProgress.GetTransferCurrentFileIndex();
		}

		//========================================================================
		public FileInformation.UploadStatus GetContentsUploadStatus(string file)
		{
			// Entries must match the file string exactly.
			int idx = this.fileList.FindIndex(item => item.FileList.Contains(file));
			if (idx < 0)
			{
				return FileInformation.UploadStatus.None;
			}

			// Status comes only from position relative to the current group: earlier groups count
			// as Transferred, the current one as Transferring, later ones as Ready.
			if (idx < this.curListIndex)
			{
				return FileInformation.UploadStatus.Transferred;
			}

			if (idx == this.curListIndex)
			{
				return FileInformation.UploadStatus.Transferring;
			}

			return FileInformation.UploadStatus.Ready;
		}

		//========================================================================
		public int GetFileIndex(string file)
		{
			if (this.fileTransfer == null || this.fileTransfer.GetProgress() == null)
			{
				return -1;
			}

			// -1 when there is no inner progress or no group lists this exact file.
			int idx = this.fileList.FindIndex(item => item.FileList.Contains(file));
			if (idx < 0)
			{
				return -1;
			}

			// Position in the upload list, which can differ from the position in FileList; -1 if
			// the upload list omits the file.
			return this.fileList[idx].UploadFileList.ToList().FindIndex(item => item.Equals(file));
		}

		//========================================================================
		public FileInformation.HddBufferingStatus GetCurrentFileBufferingStatus()
		{
			string file = this.GetCurrentFile();
			// Looks up the current group's entry under the spelling GetCurrentFile returned; a
			// missing entry counts as No.
			if (file == null || !this.fileList[this.curListIndex].HddBufStatusList.ContainsKey(file))
			{
				return FileInformation.HddBufferingStatus.No;
			}
			return this.fileList[this.curListIndex].HddBufStatusList[file];
		}

		//========================================================================
		private class TransRateCalc
		{
			/// <summary>
			/// Cumulative mean of all non-negative samples; -1 until the first sample arrives.
			/// </summary>
			private double rate = -1;
			private int cnt = 0;
			//========================================================================
			public int RegistRate(int rate)
			{
				try
				{
					// A negative sample is ignored and the current mean is returned, which is -1
					// before any sample.
					if (0 > rate) return (int)this.rate;

					if (0 > this.rate)
					{
						this.rate = 0;
					}

					// Rebuilds the sum from mean and count and adds the sample; zero samples
					// count, so 100, 200 and 0 give 100.
					double tmpAve = this.rate * this.cnt;
					tmpAve += rate;
					++this.cnt;
					// The cast truncates, so a mean of 150.7 is reported as 150.
					this.rate = (double)tmpAve / this.cnt;
				}
				catch
				{
				}
				return (int)this.rate;
			}
		}

		//========================================================================
		public class FileInformation
		{
			/// <summary>
			/// Upload states; this class itself sets Ready and OffloadWait, tests Exporting, and
			/// returns Transferring, Transferred and None as positional results.
			/// </summary>
			public enum UploadStatus
			{
				Ready,
				Exporting,
				Done,
				Error,
				Abort,
				Num,
				Transferring,
				Transferred,
				Burning,
				Converting,
				Verifying,
				None,
				OffloadWait,
			}

			public enum HddBufferingStatus
			{
				/// <summary>
				/// The aggregate getter ranks Error, then Disabled, then No, then Yes.
				/// </summary>
				Yes = 0,
				No,
				Error,
				Disabled,
				// 新しいファイルの既定値: バッファリング中は未バッファ、しないときは無効
				ON = No,
				HddBufferingBuffering = No,
				OFF = Disabled,
				HddBufferingClosing = Disabled,
			}

			private StreamFiles files = null;
			/// <summary>
			/// Per-file sizes in StreamFiles order; -1 marks a size not yet fetched.
			/// </summary>
			private long[] sizes = null;
			private int fileIdx = 0;
			private FileInformation.UploadStatus upStatus = UploadStatus.Ready;
			/// <summary>
			/// Cached group total; -1 until GetTotalSize first runs, and SetSize or RemoveFile
			/// leave the cached value as it is.
			/// </summary>
			private long total = -1;
			/// <summary>
			/// Starts as No but is not read; the aggregate status comes from bufStatusList.
			/// </summary>
			private FileInformation.HddBufferingStatus bufStatus = HddBufferingStatus.No;
			/// <summary>
			/// Buffering status per stream or meta file name, which are the names status changes
			/// must use.
			/// </summary>
			private Dictionary<string, HddBufferingStatus> bufStatusList = new Dictionary<string, HddBufferingStatus>();
			/// <summary>
			/// New groups start not deletable until SetDeletable changes them.
			/// </summary>
			private bool deletable = false;
			private string actXKey;
			private IICVActiveXAPI inCarVideoX = null;
			private IVpuControl vpuControl = null;

			//========================================================================
			public FileInformation(IVpuControl control, IICVActiveXAPI activeX, string actXKey)
			{
				this.actXKey = actXKey;
				this.vpuControl = control;
				this.inCarVideoX = activeX;
			}

			//========================================================================
			public void SetFiles(StreamFiles stream)
			{
				// Works on its own StreamFiles built from the one passed in, so removing files
				// here goes through that instance.
				this.files = new StreamFiles(stream);
				// Every size starts unknown, so the first SizeList read queries the device for all
				// files.
				this.sizes = new long[this.files.GetFileNum()];
				for (int i = 0; i < this.sizes.Length; i++)
				{
					this.sizes[i] = -1;
				}

				// Stream and meta names all start as No; a name in both lists would make Add
				// throw.
				this.bufStatusList = new Dictionary<string, HddBufferingStatus>();

				foreach (string item in this.files.StreamList)
				{
					this.bufStatusList.Add(item, HddBufferingStatus.No);
				}

				foreach (string item in this.files.MetaList)
				{
					this.bufStatusList.Add(item, HddBufferingStatus.No);
				}
			}

			//========================================================================
			public int GetFileNum()
			{
				if (this.files != null)
				{
					return this.files.GetFileNum();
				}
				return 0;
			}
			//========================================================================
			public string GetFile(int no)
			{
				// A number at or above fileIdx is treated as global and rebased, while a smaller
				// one is used as local; with fileIdx 4, GetFile(5) reads local 1 and GetFile(2)
				// reads local 2.
				if (no >= this.fileIdx)
				{
					no -= this.fileIdx;
				}
				if (this.files != null)
				{
					return this.files.GetFile(no);
				}
				return null;

			}

			//========================================================================
			public long GetSize(int no)
			{
				// Same rebasing rule as GetFile; reading through SizeList loads unknown sizes
				// first.
				if (no >= this.fileIdx)
				{
					no -= this.fileIdx;
				}
				return this.SizeList[no];
			}

			//========================================================================
			public long GetTotalSize()
			{
				// Once computed, the cached total is returned without rereading sizes.
				if (0 <= this.total)
				{
					return this.total;
				}
				long tmp = 0;
				// Reading SizeList loads unknown sizes before they are summed.
				for (int i = 0; i < this.SizeList.Length; i++)
				{
					tmp += this.sizes[i];
				}
				this.total = tmp;
				return tmp;
			}

			//========================================================================
			public long GetFileSize(string targetfile)
			{
				if (String.IsNullOrEmpty(targetfile))
				{
					return -1L;
				}

				var filename = Path.GetFileName(targetfile);
				// Matches by file name suffix, ignoring case, and returns -1 when nothing matches.
				int findIdx = this.FileList.ToList().FindIndex(item => item.EndsWith(filename, StringComparison.OrdinalIgnoreCase));

				if (0 > findIdx || this.SizeList.Length <= findIdx)
				{
					return -1L;
				}

				return this.SizeList[findIdx];
			}

			//========================================================================
			public void UpdateSizeList()
			{
				// Only entries still at -1 are queried, so known sizes cost nothing and failed
				// ones are retried on the next call.
				for (int i = 0; i < this.sizes.Length; i++)
				{
					if (this.sizes[i] == -1)
					{
						string tmpFile = this.vpuControl.ConvertInternalPathToInCarVideoXPath(this.files.GetFile(i), false);
						this.sizes[i] = (long)this.inCarVideoX.FsGetSizeD(this.actXKey, tmpFile);
						// A failed query leaves -1 and is logged.
						if (this.sizes[i] == -1)
						{
							FESDK.GetLogging().OutputErrLogging("Fail to FsGetSizeD()");
						}
					}
				}
			}

			//========================================================================
			public Dictionary<string, HddBufferingStatus> HddBufStatusList
			{
				set
				{
					this.bufStatusList = value;
				}
				get
				{
					return this.bufStatusList;
				}
			}

			//========================================================================
			public HddBufferingStatus HddBufStatus
			{
				set
				{
					// Writes the value to every file entry, replacing per-file differences.
					for (int i = 0; i < this.HddBufStatusList.Keys.Count; i++)
					{
						this.HddBufStatusList[this.HddBufStatusList.Keys.ElementAt(i)] = value;
					}
				}

				get
				{
					// With no entries none of the checks match, so the result is Yes.
					List<HddBufferingStatus> list = this.HddBufStatusList.Values.ToList();

					if (list.Contains(HddBufferingStatus.Error))
					{
						return HddBufferingStatus.Error;
					}
					if (list.Contains(HddBufferingStatus.Disabled))
					{
						return HddBufferingStatus.Disabled;
					}
					if (list.Contains(HddBufferingStatus.No))
					{
						return HddBufferingStatus.No;
					}
					return HddBufferingStatus.Yes;
				}
			}

			//========================================================================
			public UploadStatus UpStatus
			{
				set
				{
					this.upStatus = value;
				}
				get
				{
					return this.upStatus;
				}
			}

			//========================================================================
			public void SetSize(int no, long size)
			{
				if (no >= this.fileIdx)
				{
					no -= this.fileIdx;
				}
				this.sizes[no] = size;
			}
			public void RemoveFile(int no)
			{
				// no is checked as a local position; an out-of-range value does nothing.
				if (this.GetFileNum() <= no)
				{
					return;
				}

				// The buffering entry is removed by name before the file leaves the StreamFiles
				// set.
				string fileName = this.GetFile(no);

				this.HddBufStatusList.Remove(fileName);

				this.files.RemoveFile(no);

				// Rebuilds sizes without the removed slot so it stays aligned with the file order.
				List<long> tmpSizes = new List<long>(this.sizes);
				tmpSizes.RemoveAt(no);
				this.sizes = tmpSizes.ToArray();
			}
			//========================================================================
			/// <summary>
			/// 指定したファイルの状態をセットする
			/// </summary>
			/// <param name="file"></param>
			/// <param name="stat"></param>
			public void SetHddBufferingStatus(string file, HddBufferingStatus stat)
			{
				// Names not in the group are ignored.
				if (this.HddBufStatusList.ContainsKey(file))
				{
					this.HddBufStatusList[file] = stat;
				}
			}

			//========================================================================
			/// <summary>
			/// 指定したファイルのサイズをセットする
			/// </summary>
			/// <param name="file"></param>
			/// <param name="size"></param>
			public void SetSize(string file, long size)
			{
				var filename = Path.GetFileName(file);
				int findIdx = this.FileList.ToList().FindIndex(item => item.EndsWith(filename, StringComparison.OrdinalIgnoreCase));

				// An unmatched name, or a match past the end of sizes, is ignored.
				if (0 > findIdx || this.sizes.Length <= findIdx)
				{
					return;
				}

				this.sizes[findIdx] = size;
			}
			//========================================================================
			public string[] FileList
			{
				get
				{
					if (this.files != null)
					{
						return this.files.GetFileList();
					}

					return null;
				}
			}
			//========================================================================
			public string[] UploadFileList
			{
				get
				{
					if (this.files != null)
					{
						return this.files.GetFileListForUpload();
					}

					return null;
				}
			}
			//========================================================================
			public StreamFiles Files
			{
				get
				{
					return this.files;
				}
			}

			//========================================================================
			public bool HasSize
			{
				get
				{
					// True when no size is unknown or failed; an empty group also gives true.
					return Array.TrueForAll(this.sizes, item => 0 <= item);
				}
			}

			//========================================================================
			public long[] SizeList
			{
				get
				{
					// Each read can query the device for sizes still unknown.
					this.UpdateSizeList();

					return this.sizes;
				}
			}

			//========================================================================
			public int FileIndex
			{
				set
				{
					this.fileIdx = value;
				}
				get
				{
					return this.fileIdx;
				}
			}

			//========================================================================
			public bool Restoration
			{
				get
				{
					return (this.files != null && this.files.Restoration);
				}
			}

			//========================================================================
			public bool RestorationFailure
			{
				get
				{
					return (this.files != null && this.files.RestorationFailure);
				}
			}

			//========================================================================
			public bool IsAvailableContents
			{
				get
				{
					return (this.files != null && this.files.IsAvailableContents);
				}
			}

			//========================================================================
			public bool IsDeletable
			{
				set
				{
					this.deletable = value;
				}
				// Read by GetDeletable and CanDeleteContents to decide whether files may be
				// deleted.
				get
				{
					return this.deletable;
				}
			}
		}
	}
}
