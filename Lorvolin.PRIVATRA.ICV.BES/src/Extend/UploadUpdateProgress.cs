/*
 * Tracks an upload/update run as a single 0 to 100 percentage. The constructor splits 100 among
 * the selected steps. Next closes the current step by adding its full share to pos and opens a
 * Progress for the new step. SetDetailProc nests a finer Progress under that step, and NextProc
 * advances whichever of the two is innermost. GetPosition feeds the receive or send figure into
 * that innermost Progress and adds its partial share to the finished shares, capped at 100.
 */
using System;

using Lorvolin.PRIVATRA.ICV.NETWORK.Base;

namespace Lorvolin.PRIVATRA.ICV.BES.Extend {

	/// <summary>進捗クラス。</summary>
	internal class UploadUpdateProgress {

		/// <summary>進捗位置情報。</summary>
		protected int pos = 0;
		/// <summary>現在履歴（親要素）。</summary>
		protected Progress curProc = null;
		/// <summary>現在履歴（子階層要素）。</summary>
		protected Progress detailProc = null;
		/// <summary>進捗率の比率計算。</summary>
		protected ProcessPercentage per;
		/// <summary>
		/// 送受信の進捗状態から、進捗位置を計算します。
		/// </summary>
		/// <param name="posRec">現在履歴の受信進捗状態。</param>
		/// <param name="posSend">現在履歴の送信進捗状態。</param>
		/// <returns>現在の進捗状態（0～100）。</returns>
		public int GetPosition(int posRec, int posSend) {
			// Before the first Next, or after Result, there is no open step, so only the finished
			// total is returned.
			if (null == curProc) {
				return pos;
			}
			int p;
			// rsvPrg is chosen per step in Next; ExeProc, LogList and Nothing use the send figure.
			if (rsvPrg) {
				p = posRec;
			}
			else {
				p = posSend;
			}

			if (null != detailProc) {
				detailProc.Position = p;
			}
			else {
				curProc.Position = p;
			}
			// Example: pos 40, step share 30 over 3 sub-steps, at sub-step 1 with position 50,
			// gives 40 + 15 = 55.
			p = pos + curProc.TotalPosition + ((null != detailProc) ? detailProc.TotalPosition : 0);
			return ((100 >= p) ? p : 100);
		}
		/// <summary>受信進捗を採用するのかどうか。</summary>
		protected bool rsvPrg = true;
		/// <summary>
		/// 初期化したプロパティにより、処理履歴を計算します。
		/// </summary>
		/// <param name="info">設定要求情報。</param>
		public UploadUpdateProgress(UploadUpdateInfo info) {
			per.SetPercentage(info);
		}

		public void Next(UploadUpdateID ID, UploadUpdateID lastID, int num) {
			// Ignoring a repeated ID keeps its share from being added twice.
			if (ID == lastID) {
				return;
			}
			if (null != curProc) {
				// A finished step counts its full share, whatever position was last reported.
				pos += curProc.Per;
				curProc = null;
			}
			detailProc = null;

			// Result forces 100, so the check below returns with no step open.
			if (UploadUpdateID.Result == ID) {
				pos = 100;
			}
			if (100 <= pos) {
				return;
			}
			int per = 0;
			switch (ID) {
			case UploadUpdateID.ExeProc:
				per = this.per.ExeProc;
				this.rsvPrg = false;
				break;
			case UploadUpdateID.VPUFirmware:
				per = this.per.FarmOfVPU; 
				this.rsvPrg = true;
				break;
			case UploadUpdateID.CameraFw:
				per = this.per.FramOfCAM; 
				this.rsvPrg = true;
				break;
			case UploadUpdateID.VPUConfig:
				per = this.per.SettingOfVPU; 
				this.rsvPrg = true;
				break;
			case UploadUpdateID.FEApp:
				per = this.per.FE;
				this.rsvPrg = true;
				break;
			case UploadUpdateID.LogList:
				// A log list with no entries gets no share.
				per = (0 < num) ? this.per.ListOfLog : 0;
				this.rsvPrg = false;
				break;
			case UploadUpdateID.UserList:
				per = this.per.ListOfUser; 
				this.rsvPrg = true;
				break;
			case UploadUpdateID.Nothing:
				// Nothing takes whatever remains up to 100.
				per = 100 - pos;
				this.rsvPrg = false;
				break;
			}
			curProc = new Progress(per, num);
		}

		public int NextProc() {
			// Next must have opened a step first, or curProc is null here.
			return ((null == detailProc) ? this.curProc.Next() : detailProc.Next());
		}

		public void SetDetailProc(int num) {
			if (null != detailProc) {
				pos += detailProc.Per;
			}
			// Integer division: share 30 over 4 sub-steps gives 7 each.
			detailProc = new Progress(this.curProc.Per / this.curProc.ProcNum, num);
		}

		/// <summary>
		/// 各処理進捗率の比率を計算するための構造体です。
		/// 100を以下リストの処理で按分し、進捗率全体の比率とします。
		/// </summary>
		public struct ProcessPercentage {
			public int ExeProc;
			public int FarmOfVPU;
			public int SettingOfVPU;
			public int FE;
			public int ListOfLog;
			public int ListOfUser;
			public int ListOfVideo;
			public int FramOfCAM;
			/// <summary>
			/// 初期化したプロパティにより、処理履歴を計算します。
			/// </summary>
			/// <param name="info">設定要求情報。</param>
			public void SetPercentage(UploadUpdateInfo info) {
				// A file upload uses fixed shares that sum to 100.
				if (info.upFile) {
					ExeProc = 0;
					FarmOfVPU = 10;
					SettingOfVPU = 10;
					FE = 10;
					ListOfLog = 10;
					ListOfUser = 10;
					ListOfVideo = 40;
					FramOfCAM = 10;
					return;
				}
				int procNum = 0;
				if (info.upVPUFirm) {
					procNum++;
				}
				if (info.upVPUSetting) {
					procNum++;
				}
				if (info.upFE) {
					procNum++;
				}
				if (info.upLog) {
					procNum++;
				}
				if (info.upUserList) {
					procNum++;
				}
				if (info.upCameraFirm) {
					procNum++;
				}
				if (0 < procNum) {
					// Only the first selected step, in the order below, gets the remainder. Once
					// used, mod is zeroed. Three steps give 34, 33, 33.
					int mod = 100 % procNum;
					ExeProc = 0;
					if (info.upLog) {
						ListOfLog = 100 / procNum;
						ListOfLog += mod;
						mod -= mod;
					}
					if (info.upVPUFirm) {
						FarmOfVPU = 100 / procNum;
						FarmOfVPU += mod;
						mod -= mod;
					}
					if (info.upVPUSetting) {
						SettingOfVPU = 100 / procNum;
						SettingOfVPU += mod;
						mod -= mod;
					}
					if (info.upFE) {
						FE = 100 / procNum;
						FE += mod;
						mod -= mod;
					}
					if (info.upUserList) {
						ListOfUser = 100 / procNum;
						ListOfUser += mod;
						mod -= mod;
					}
					if (info.upCameraFirm) {
						FramOfCAM = 100 / procNum;
						FramOfCAM += mod;
						mod -= mod;
					}
				}
			}
		}

		public class Progress {
			protected int per;
			protected int pos = 0;
			public int TotalPosition {
				get {
					// procNo starts at -1 and counts as 0 here. Finished sub-steps count 100 each,
					// plus the current position, scaled to this step's share.
					return this.per * (100 * ((0 > procNo) ? 0 : procNo) + pos) / (procNum * 100);
				}
			}

			public int Position {
				set {
					this.pos = value;
				}
			}

			public int Per {
				get {
					return this.per;
				}
			}

			public int ProcNum {
				get {
					return procNum;
				}
			}

			protected int procNum = 1;
			protected int procNo = -1;
			public Progress(int per, int num) {
				this.per = per;
				// Treating num below 1 as one sub-step keeps the divisor nonzero.
				this.procNum = Math.Max(num, 1); 
			}

			public int Next() {
				this.procNo++;
				// Returns 1 once past the last sub-step. Otherwise it starts the next sub-step at
				// position 0.
				if (procNo >= procNum) {
					return 1;
				}
				this.pos = 0;
				return 0;
			}
		}
	}
}
