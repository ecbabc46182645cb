/*
 * Works out recording durations and sums them per channel, and holds small helpers for the search
 * screens: fonts, character and extension checks, registry and WMI lookups, time zone selection
 * and case file number matching. Duration sums pick one of two routes per item. Items of the
 * listed kinds supply stored per-channel seconds. Other items get a single span from
 * GetUTCDuration, placed by getTimeSpan into the main or sub channel. TimeInfo keeps its zone list
 * index and its TimeZoneValue in step, so position i in the list matches enum value i.
 */
namespace Lorvolin.PRIVATRA.ICV.BEC {
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows;
	using System.Windows.Media;
	using System.Management;
	using System.Windows.Controls;
	using System.Runtime.InteropServices;
	using System.Security.Cryptography;
	using Microsoft.Win32;
	using System.Text.RegularExpressions;
	using System.Reflection;
	using Lorvolin.PRIVATRA.ICV.APFW.Resource;

	using Lorvolin.PRIVATRA.ICV.APFW;
    using Lorvolin.PRIVATRA.ICV.BES;
	using Lorvolin.PRIVATRA.ICV.BES.Base;
    using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
	using Lorvolin.PRIVATRA.ICV.SDK;
	using static Lorvolin.PRIVATRA.ICV.SDK.FEBase;
	using UtilFunc = Lorvolin.PRIVATRA.ICV.COMMON.UtilFunc;

	/// <summary>
	/// 検索画面に関する共通関数クラス
	/// </summary>
	[Obfuscation(Exclude = false, Feature = "-constants")]
	public class BECUtil {
		/// <summary>
		/// Two versions of each duration routine are kept. One takes ContentsInfo, with nullable
		/// DateTime fields. The other takes ContentsDetailInfoW, whose times are strings in
		/// "yyyy/MM/dd HH:mm:ss" that must be parsed first.
		/// </summary>
		public class DurationInfo {
			/// <summary>
			/// 機能Code:D3検索結果表示2
			/// Video時間を計算する
			/// </summary>
			/// <param name="info"></param>
			public static TimeSpan? GetUTCDuration(ContentsInfo info) {
				// The first branch that applies wins: interval recordings use recordDR as seconds,
				// an empty rate uses end minus start, "F-1M" (case-insensitive) divides recordDR
				// by 10, and any other rate scales recordDR by 1001/30000.
				TimeSpan? ret = null;
				try {
					if (info.recordInterval) {
						ret = TimeSpan.FromSeconds((double)info.recordDR);
					} else if (string.IsNullOrEmpty(info.recordRate)) {
						// The pre-start time is preferred over the start time. For example,
						// recordPreST 10:00:00 and recordED 10:05:30 give 00:05:30, which is 330
						// seconds, whatever recordST is.
						DateTime? st = info.recordPreST.HasValue ? info.recordPreST : info.recordST;
						if (st.HasValue && info.recordED.HasValue) {
							ret = info.recordED - st;
						}
					} else if (string.Compare(info.recordRate, "F-1M", true) == 0) {
						// The division by 10 is done before the cast to double.
						ret = TimeSpan.FromSeconds((double)(info.recordDR / 10));
					} else {
						// The int cast drops the fraction. Example: recordDR 60000 gives
						// 60000*1001/30000 = 2002 seconds.
						ret = TimeSpan.FromSeconds((double)(int)(info.recordDR * 1001L / 30000L));
					}
				}
				catch { };
				// Null when no start or end time is known, and also when any exception is
				// swallowed by the empty catch.
				return ret;
			}

			/// <summary>
			/// Same as the full overload with noCalc2Sec false, so no channel is zeroed for being
			/// short.
			/// </summary>
			public static void CalcTotalDurations(CheckParam checkParam,
				ref List<ContentsInfo> VideoList, out double TotalTime,
				out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
				CalcTotalDurations(false, 0, checkParam, ref VideoList, out TotalTime, out CH1Duration, out CH2Duration, out CH3Duration, out CH4Duration, out CH5Duration);
			}

			/// <summary>
			/// Bit flags that choose which channels are added into the totals. Combine them with |.
			/// </summary>
			public enum CheckParam : int {
				None = 0,
				Main = 0x01,
				Sub = 0x02,
				Ch3 = 0x04,
				Ch4 = 0x08,
				Ch5 = 0x10,
				/// <summary>
				/// Despite its name, Both sets all five channel bits (0x1F), not just Main and Sub.
				/// </summary>
				Both = Main | Sub | Ch3 | Ch4 | Ch5,
			}

			/// <summary>
			/// Every out value starts at zero, so a null list or an empty checkParam still gives
			/// defined results. Each item adds its channel seconds only to the channels whose flag
			/// is set, and TotalTime is the sum of those same additions.
			/// </summary>
			public static void CalcTotalDurations(bool noCalc2Sec, long dvdLimitSecondsMin, CheckParam checkParam,
				ref List<ContentsInfo> VideoList, out double TotalTime,
				out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
				TotalTime = 0;
				CH1Duration = 0;
				CH2Duration = 0;
				CH3Duration = 0;
				CH4Duration = 0;
				CH5Duration = 0;
				// When no channel bit is set, this returns at once with all totals zero.
				if (CheckParam.None == (checkParam & CheckParam.Both))
					return;

				if (null != VideoList) {
					foreach (ContentsInfo contentsInfo in VideoList) {
						double mainDuration = 0;
						double subDuration = 0;
						double ch3Duration = 0;
						double ch4Duration = 0;
						double ch5Duration = 0;
						// These kinds carry precomputed per-channel seconds. Every other kind goes
						// through getTimeSpan, which can fill only main and sub, so its ch3 to ch5
						// stay zero.
						if ((ContentsKind.Mk2Contents == contentsInfo.kind) ||
							(ContentsKind.Mk3Contents == contentsInfo.kind) ||
							(ContentsKind.Mk4Contents == contentsInfo.kind)
					    ) {
							mainDuration = contentsInfo.totalDurationSec1;
							subDuration = contentsInfo.totalDurationSec2;
							ch3Duration = contentsInfo.totalDurationSec3;
							ch4Duration = contentsInfo.totalDurationSec4;
							ch5Duration = contentsInfo.totalDurationSec5;
							// With noCalc2Sec set, a channel shorter than dvdLimitSecondsMin
							// counts as 0. Example: limit 2 and totalDurationSec1 1.5 make
							// mainDuration 0, while exactly 2.0 is kept.
							if (noCalc2Sec) {
								if (mainDuration < dvdLimitSecondsMin) mainDuration = 0;
								if (subDuration < dvdLimitSecondsMin) subDuration = 0;
								if (ch3Duration < dvdLimitSecondsMin) ch3Duration = 0;
								if (ch4Duration < dvdLimitSecondsMin) ch4Duration = 0;
								if (ch5Duration < dvdLimitSecondsMin) ch5Duration = 0;
							}
						} else {
							getTimeSpan(contentsInfo, out mainDuration, out subDuration);
						}
						// Example: checkParam Main|Sub and an item with 30 s main and 20 s sub
						// give CH1 += 30, CH2 += 20 and TotalTime += 50.
						if (CheckParam.None != (checkParam & CheckParam.Main)) { CH1Duration += mainDuration; TotalTime += mainDuration; }
						if (CheckParam.None != (checkParam & CheckParam.Sub)) { CH2Duration += subDuration; TotalTime += subDuration; }
						if (CheckParam.None != (checkParam & CheckParam.Ch3)) { CH3Duration += ch3Duration; TotalTime += ch3Duration; }
						if (CheckParam.None != (checkParam & CheckParam.Ch4)) { CH4Duration += ch4Duration; TotalTime += ch4Duration; }
						if (CheckParam.None != (checkParam & CheckParam.Ch5)) { CH5Duration += ch5Duration; TotalTime += ch5Duration; }
					}
				}
			}

			public static void CalcTotalDurationsMk4(CheckParam checkParam,
				ref List<ContentsInfo> VideoList, out double TotalTime,
				out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
				// Same as the full Mk4 overload with noCalc2Sec false.
				CalcTotalDurationsMk4(false, 0, checkParam, ref VideoList, out TotalTime, out CH1Duration, out CH2Duration, out CH3Duration, out CH4Duration, out CH5Duration);
			}

			/// <summary>
			/// Unlike CalcTotalDurations, this overload reads the stored per-channel seconds of
			/// every item whatever its kind, and it has no early return when checkParam is None.
			/// </summary>
			public static void CalcTotalDurationsMk4(bool noCalc2Sec, long dvdLimitSecondsMin, CheckParam checkParam,
				ref List<ContentsInfo> VideoList, out double TotalTime,
				out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
				TotalTime = 0;
				CH1Duration = 0;
				CH2Duration = 0;
				CH3Duration = 0;
				CH4Duration = 0;
				CH5Duration = 0;

				if (null != VideoList) {
					foreach (ContentsInfo contentsInfo in VideoList) {
						double mainDuration = 0;
						double subDuration = 0;
						double ch3Duration = 0;
						double ch4Duration = 0;
						double ch5Duration = 0;
                        mainDuration = contentsInfo.totalDurationSec1;
                        subDuration = contentsInfo.totalDurationSec2;
                        ch3Duration = contentsInfo.totalDurationSec3;
                        ch4Duration = contentsInfo.totalDurationSec4;
                        ch5Duration = contentsInfo.totalDurationSec5;
                        if (noCalc2Sec) {
                            if (mainDuration < dvdLimitSecondsMin) mainDuration = 0;
                            if (subDuration < dvdLimitSecondsMin) subDuration = 0;
                            if (ch3Duration < dvdLimitSecondsMin) ch3Duration = 0;
                            if (ch4Duration < dvdLimitSecondsMin) ch4Duration = 0;
                            if (ch5Duration < dvdLimitSecondsMin) ch5Duration = 0;
                        }
                        // The CHn totals always add their channel, and checkParam only decides
                        // which channels reach TotalTime. With checkParam None, the CHn values are
                        // still filled and TotalTime stays 0.
                        CH1Duration += mainDuration;
                        if (CheckParam.None != (checkParam & CheckParam.Main)) { TotalTime += mainDuration; }
                        CH2Duration += subDuration;
                        if (CheckParam.None != (checkParam & CheckParam.Sub)) { TotalTime += subDuration; }
                        CH3Duration += ch3Duration;
                        if (CheckParam.None != (checkParam & CheckParam.Ch3)) { TotalTime += ch3Duration; }
                        CH4Duration += ch4Duration;
                        if (CheckParam.None != (checkParam & CheckParam.Ch4)) { TotalTime += ch4Duration; }
                        CH5Duration += ch5Duration;
                        if (CheckParam.None != (checkParam & CheckParam.Ch5)) { TotalTime += ch5Duration; }
					}
				}
			}

			/// <summary>
			/// Turns one item's recording span into seconds for the main and sub channels. Both
			/// outputs are zero unless a start or pre-start time and an end time are present.
			/// </summary>
			private static void getTimeSpan(ContentsInfo Info, out double TmpMainTimeSpan, out double TmpSubTimeSpan) {
				DateTime? TmpST = Info.recordPreST;
				TmpMainTimeSpan = 0;
				TmpSubTimeSpan = 0;

				// Falls back to recordST when there is no pre-start time, the same order
				// GetUTCDuration uses.
				if (!TmpST.HasValue)
					TmpST = Info.recordST;

				if (TmpST.HasValue &&
					Info.recordED.HasValue) {
					// The span comes from GetUTCDuration, so interval and rate-based items use
					// recordDR here rather than the timestamps.
					TimeSpan row = GetUTCDuration(Info).Value;
					// An item flagged as neither main nor sub counts as main. An item flagged as
					// both gets the same seconds in both outputs.
					if (!Info.mainVideo && !Info.subVideo) {
						TmpMainTimeSpan = row.TotalSeconds;
					}
					if (Info.mainVideo) {
						TmpMainTimeSpan = row.TotalSeconds;
					}
					if (Info.subVideo) {
						TmpSubTimeSpan = row.TotalSeconds;
					}
				}
			}
		/// <summary>
		/// 機能Code:D3検索結果表示2
		/// Video時間を計算する
		/// </summary>
		/// <param name="info"></param>
		/// <returns>録画のUTC秒数</returns>
		public static TimeSpan? GetUTCDuration(ContentsDetailInfoW info) {
			// Parse failures and missing strings raise exceptions, which the empty catch turns
			// into a null result.
			TimeSpan? ret = null;
			try {
				if (info.recordInterval) {
					ret = TimeSpan.FromSeconds((double)info.recordDR);
				} else if (string.IsNullOrEmpty(info.recordRate)) {
					// recordPreST is used when it is non-empty, and recordST otherwise. A parse
					// that succeeds always gives a value, so st.HasValue holds once this line
					// completes.
					DateTime? st = !string.IsNullOrEmpty(info.recordPreST) ?
						DateTime.ParseExact(info.recordPreST, "yyyy/MM/dd HH:mm:ss", null) :
						DateTime.ParseExact(info.recordST, "yyyy/MM/dd HH:mm:ss", null);
					// recordED is only checked for null. An empty or badly formatted end string
					// throws in ParseExact and ends as null.
					if (st.HasValue && info.recordED != null) {
						DateTime ed = DateTime.ParseExact(info.recordED, "yyyy/MM/dd HH:mm:ss", null);
						ret = ed - st.Value;
					}
				} else if (string.Compare(info.recordRate, "F-1M", true) == 0) {
					ret = TimeSpan.FromSeconds((double)(info.recordDR / 10));
				} else {
					ret = TimeSpan.FromSeconds((double)(int)(info.recordDR * 1001L / 30000L));
				}
			}
			catch { };
			return ret;
		}
		/// <summary>
		/// Input/Copy/Move状況一覧から集計をする(ドライブ単位)
		/// </summary>
		/// <param name="checkParam">集計する内容を指定する</param>
		/// <param name="VideoList">入力ファイル情報リスト</param>
		/// <param name="TotalTime">集計した時間(秒数)</param>
		/// <param name="CH1Duration">Ch1時間(秒数)</param>
		/// <param name="CH2Duration">Ch2時間(秒数)</param>
		public static void CalcTotalDurations(DurationInfo.CheckParam checkParam,
			ref List<ContentsDetailInfoW> VideoList, out double TotalTime,
			out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
			// Same as the full ContentsDetailInfoW overload with noCalc2Sec false.
			CalcTotalDurations(false, 0, checkParam, ref VideoList, out TotalTime, out CH1Duration, out CH2Duration, out CH3Duration, out CH4Duration, out CH5Duration);
		}
		/// <summary>
		/// Input/Copy/Move状況一覧から集計をする(ドライブ単位)
		/// </summary>
		/// <param name="noCalc2Sec">2秒未満を計算対象かどうか</param>
		/// <param name="dvdLimitSecondsMin">2秒未満の指定秒</param>
		/// <param name="checkParam">集計する内容を指定する</param>
		/// <param name="VideoList">入力ファイル情報リスト</param>
		/// <param name="TotalTime">集計した時間(秒数)</param>
		/// <param name="CH1Duration">Ch1時間(秒数)</param>
		/// <param name="CH2Duration">Ch2時間(秒数)</param>
		public static void CalcTotalDurations(bool noCalc2Sec, long dvdLimitSecondsMin, 
			DurationInfo.CheckParam checkParam, ref List<ContentsDetailInfoW> VideoList, out double TotalTime, 
			out double CH1Duration, out double CH2Duration, out double CH3Duration, out double CH4Duration, out double CH5Duration) {
			TotalTime = 0;
			CH1Duration = 0;
			CH2Duration = 0;
			CH3Duration = 0;
			CH4Duration = 0;
			CH5Duration = 0;
			// Same flag rules as the ContentsInfo overload. Nothing is summed unless at least one
			// channel bit is set.
			if (DurationInfo.CheckParam.None == (checkParam & DurationInfo.CheckParam.Both))
				return;

			if (null != VideoList) {
				foreach (ContentsDetailInfoW contentsInfo in VideoList) {
					double mainDuration = 0;
					double subDuration = 0;
					double ch3Duration = 0;
					double ch4Duration = 0;
					double ch5Duration = 0;
					// For this type only AV3Contents and Mk4Contents use the stored per-channel
					// seconds. Other kinds are timed from their string timestamps.
					if ((ContentsDetailInfoW.ContentsKind.AV3Contents == contentsInfo.kind) ||
						(ContentsDetailInfoW.ContentsKind.Mk4Contents == contentsInfo.kind)
					) {
						mainDuration = contentsInfo.totalDurationSec1;
						subDuration = contentsInfo.totalDurationSec2;
						ch3Duration = contentsInfo.totalDurationSec3;
						ch4Duration = contentsInfo.totalDurationSec4;
						ch5Duration = contentsInfo.totalDurationSec5;
						if (noCalc2Sec) {
							if (mainDuration < dvdLimitSecondsMin) mainDuration = 0;
							if (subDuration < dvdLimitSecondsMin) subDuration = 0;
							if (ch3Duration < dvdLimitSecondsMin) ch3Duration = 0;
							if (ch4Duration < dvdLimitSecondsMin) ch4Duration = 0;
							if (ch5Duration < dvdLimitSecondsMin) ch5Duration = 0;
						}
					} else {
						getTimeSpan(contentsInfo, out mainDuration, out subDuration);
					}
					if (DurationInfo.CheckParam.None != (checkParam & DurationInfo.CheckParam.Main)) { CH1Duration += mainDuration; TotalTime += mainDuration; }
					if (DurationInfo.CheckParam.None != (checkParam & DurationInfo.CheckParam.Sub)) { CH2Duration += subDuration; TotalTime += subDuration; }
					if (DurationInfo.CheckParam.None != (checkParam & DurationInfo.CheckParam.Ch3)) { CH3Duration += ch3Duration; TotalTime += ch3Duration; }
					if (DurationInfo.CheckParam.None != (checkParam & DurationInfo.CheckParam.Ch4)) { CH4Duration += ch4Duration; TotalTime += ch4Duration; }
					if (DurationInfo.CheckParam.None != (checkParam & DurationInfo.CheckParam.Ch5)) { CH5Duration += ch5Duration; TotalTime += ch5Duration; }
				}
			}
		}
		/// <summary>
		/// The ContentsDetailInfoW counterpart of the getTimeSpan above. It parses recordPreST
		/// first, then recordST, and ignores parse failures so that a start time that cannot be
		/// read simply leaves both outputs zero.
		/// </summary>
		private static void getTimeSpan(ContentsDetailInfoW Info, out double TmpMainTimeSpan, out double TmpSubTimeSpan) {
			DateTime? TmpST;
			TmpST = null;
			try {
				TmpST = DateTime.ParseExact(Info.recordPreST, "yyyy/MM/dd HH:mm:ss", null);
			} catch {
			}
			TmpMainTimeSpan = 0;
			TmpSubTimeSpan = 0;

			if (!TmpST.HasValue) {
				try {
					TmpST = DateTime.ParseExact(Info.recordST, "yyyy/MM/dd HH:mm:ss", null);
				} catch {
				}
			}
			if (TmpST.HasValue &&
				Info.recordED != null) {
				// A null duration becomes zero seconds here, so an item whose end time cannot be
				// parsed adds nothing.
				TimeSpan row = GetUTCDuration(Info) ?? TimeSpan.Zero;
				if (!Info.mainVideo && !Info.subVideo) {
					TmpMainTimeSpan = row.TotalSeconds;
				}
				if (Info.mainVideo) {
					TmpMainTimeSpan = row.TotalSeconds;
				}
				if (Info.subVideo) {
					TmpSubTimeSpan = row.TotalSeconds;
				}
			}
		}
		}

		/// <summary>
		/// The font name is read from the ICVResource string "DefaultFontName".
		/// </summary>
		static public System.Windows.Media.FontFamily GetDefaultFontFamily() {
			return new System.Windows.Media.FontFamily(ICVResource.GetString("DefaultFontName"));
		}
		/// <summary>
		/// The "px" suffix makes FontSizeConverter read the resource value as pixels. For example,
		/// "12" becomes "12px", which gives 12.0.
		/// </summary>
		static public double GetDefaultFontSize() {
			System.Windows.FontSizeConverter converter = new System.Windows.FontSizeConverter();
			return (double)converter.ConvertFromString(ICVResource.GetString("DefaultFontSize") + "px");
		}
		/// <summary>
		/// Prohibit check.
		/// </summary>
		/// <param name="str">the string.</param>
		/// <returns>status.</returns>
		public static bool ProhibitionCheck(string str) {
			// Returns false as soon as str contains any of / , ; * |, and true otherwise. str must
			// not be null.
			for (int i = 0; i < ("/,;*" + "|").Length; i++) {
				if (str.Contains(("/,;*" + "|")[i].ToString())) {
					return false;
				}
			}
			return true;
		}

		public static bool FillTextProhibitionCheck(string str)
		{
			// Rejects any string that holds a single or a double quote.
			for (int i = 0; i < ("'" + "\"").Length; i++) {
				if (str.Contains(("'" + "\"")[i].ToString())) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 文字列と*をチェックして"%" and "_"に置き換えます。
		///  [override]
		/// </summary>
		/// <param name="str">文字列。</param>
		/// <returns>status。</returns>
		public static string WildCard(string str, bool match) {
			// Passes false for full, so it is the same as the three-argument overload with full
			// false.
			return UtilFunc.Wild(str, match, false);
		}

		/// <summary>
		/// 文字列と*をチェックして"%" and "_"に置き換えます。
		///  [override]
		/// </summary>
		/// <param name="str">文字列。</param>
		/// <returns>status。</returns>
		public static string WildCard(string str, bool match, bool full) {
			return UtilFunc.Wild(str, match, full);
		}

		/// <summary>
		/// 文字列の全ての	and "　"を"\t"に置き換えます。
		///  [override]
		/// </summary>
		/// <param name="str">文字列。</param>
		/// <returns>status。</returns>
		public static string SetTextShow(string str) {
			// Passes false for full to UtilFunc.SetText.
			return UtilFunc.SetText(str, false);
		}
		
		/// <summary>
		/// 文字列の全ての	and "　"を"\t"に置き換えます。
		///  [override]
		/// </summary>
		/// <param name="str">文字列。</param>
		/// <returns>status。</returns>
		public static string SetTextShow(string str, bool full) {
			return UtilFunc.SetText(str, full);
		}

		/// <summary>
		/// TrueFalag。
		/// </summary>
		/// <returns>status。</returns>
		public static bool IsValidCharacter(char c) {

			// Control characters U+0000 to U+001F are invalid. The lower bound always holds for a
			// char.
			if (0x00 <= c && 0x1f >= c) {
				return false;
			}

			// These five characters are rejected as well. Any other printable character is
			// accepted.
			switch (c) {
				case '<':
				case '>':
				case '\\':
				case '&':
				case ',':
					return false;
			}

			// DEL (U+007F) is the only character above the control range that is rejected by code
			// point.
			if (c == 0x7F) {
				return false;
			}

			return true;
		}
        
        /// <summary>
        /// Screen Protector の設定状態を確認する
        /// </summary>
        public static bool IsActiveScreenSave() {
			// Reads the current user's desktop setting and returns true only when ScreenSaveActive
			// is exactly 1.
			bool ret = false;
			RegistryKey regKey = null;
			try{
				regKey = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", false);
				if (regKey != null) {
					// A missing value gives false. A value that is not a string, or not an
					// integer, throws, and the empty catch turns that into false.
					string value = ((string)regKey.GetValue("ScreenSaveActive"));
					if (! string.IsNullOrEmpty(value) &&
						int.Parse(value) == 1) {
						ret = true;
					}
				}
			} catch {
			} finally {
				if (regKey != null) {
					// The key is closed in finally, so it is released even when parsing throws.
					regKey.Close();
				}
			}
			return ret;
		}

		/// <summary>
        /// MACアドレスを取得する
		/// </summary>
        /// <param name="list">MACアドレスリスト</param>
		public static bool GetMacAddress(out List<string> list) {
			// Queries WMI for network adapters that have IP enabled and collects their MacAddress
			// values.
			list = null;
			try {
                ManagementScope oMs = new ManagementScope(@"\root\cimv2");

                //取得先のクエリ
                ObjectQuery oQuery = new ObjectQuery("Select MacAddress,IPAddress from Win32_NetworkAdapterConfiguration where IPEnabled=TRUE");

                //Select文を発行するクラスのインスタンス生成
                ManagementObjectSearcher mOs = new ManagementObjectSearcher(oMs, oQuery);
                //クエリ発行
                ManagementObjectCollection oReturnCollection = mOs.Get();

                // 正常なMACアドレスを取得する。
                if (oReturnCollection.Count > 0) {
                    // When no adapter matches, list stays null but the method still returns true,
                    // so callers must check for null.
                    list = new List<string>();
                    foreach (ManagementObject oReturn in oReturnCollection) {
		                //MACアドレスを取得する
                        list.Add(oReturn["MacAddress"].ToString());
   	                }
                }	// if (oReturnCollection.Count > 0)
			} catch {
                // Any WMI failure, including ToString on a missing MacAddress, gives false with a
                // null list.
                list = null;
                return false;
			}
            return true;
        }

        /// <summary>
        /// 拡張子チェック　
        /// </summary>
        /// <param name="ext">出力先ストリング</param>
        public static void GetProhibitExtensions(ref List<string> ext) {
            // 禁止拡張子 Extensions
            foreach (
                string item in
                    (".exe" + "|" + ".lnk" + "|" + ".com" + "|" + ".msi" + "|" + ".bat").Split(new char[]{'|'})) {
                // The five extensions are appended to the caller's list, which must already exist.
                // Calling this twice adds them twice.
                ext.Add(item);
            }
        }

		/// <summary>
		/// E-LK01-070:画面遷移機能(リモートMIC用)
		/// </summary>
		/// <returns></returns>
		public static bool LoadServerNetworkSetting(out ServerNetworkSetting result) {
			DBErrorInfo error;

			// The settings manager writes result through its out parameter even on failure. The
			// error info is dropped, and only success or failure is returned.
			if (!BesErrorUtl.IsSuccess(CreateBaseInstance.CreateSettingsManager(true).GetServerNetworkSetting(out result, out error))) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Holds the selectable time zones and the chosen one. The TimeZoneList entry at index i
		/// must describe TimeZoneValue i, because the setters convert between them by casting.
		/// </summary>
		public class TimeInfo {
			/// <summary>
			/// The declaration order sets each value, 0 to 13, and must follow both the TimeZoom
			/// list built in the constructor and the entries of table.
			/// </summary>
			public enum TimeZoneValue : int {
				HawaiiStandardTime,
				YukonStandardTime,
				YukonDaylightSavingTime,
				PacificStandardTime,
				PacificDaylightSavingTime,
				MountainStandardTime,
				MountainDaylightSavingTime,
				CentralStandardTime,
				CentralDaylightSavingTime,
				EasternStandardTime,
				EasternDaylightSavingTime,
				AtlanticStandardTime,
				AtlanticDaylightSavingTime,
				AsiaTokyo,
			};

			/// <summary>
			/// Picks whether file names use world time or local time.
			/// </summary>
			public enum FilenameRule : int {
				//GMTタイマーノコト
				WorldTime,
				//ローカルノコト
				LocalTime,
			};

			/// <summary>
			/// Null strings given to its setters are stored as "", so the getters never return
			/// null.
			/// </summary>
			[Serializable]
			[Obfuscation(Exclude = false, Feature = "-rename")]
			public class TimeZoom {
				private string shortAreaName = "";
				private string longAreaName = "";
				private string timeDifference = "";

				public TimeZoom() { }
				public TimeZoom(string shortName, string longName, string td) {
					ShortAreaName = shortName;
					LongAreaName = longName;
					TimeDifference = td;
				}

				#region Public Properties

				public string ShortAreaName {
					get { return shortAreaName; }
					set { shortAreaName = (null == value) ? "" : value; }
				}
				public string LongAreaName {
					get { return longAreaName; }
					set { longAreaName = (null == value) ? "" : value; }
				}
				public string TimeDifference {
					get { return timeDifference; }
					set { timeDifference = (null == value) ? "" : value; }
				}

				#endregion
			}

			/// <summary>
			/// Each row names an enum type in slot 0, and slots 1 and up hold the strings for enum
			/// values 0 and up. StringToEnum relies on this offset of one.
			/// </summary>
			public static string[][] table = new string[][]{
				new string[] {
					typeof(TimeZoneValue).Name	,//0
					"SystemV/HST10"				,//1
					"SystemV/YST9"				,//2
					"SystemV/YST9YDT"			,//3
					"SystemV/PST8"				,//4
					"SystemV/PST8PDT"			,//5
					"SystemV/MST7"				,//6
					"SystemV/MST7MDT"			,//7
					"SystemV/CST6"				,//8
					"SystemV/CST6CDT"			,//9
					"SystemV/EST5"				,//10
					"SystemV/EST5EDT"			,//11
					"SystemV/AST4"				,//12
					"SystemV/AST4ADT"			,//13
					"Asia/Tokyo"				,//14
				}
			};
			/// <summary>
			/// Finds the row named after enumValue's type, then the first slot equal to target.
			/// Example: "SystemV/PST8" is slot 4, which gives 3, PacificStandardTime.
			/// </summary>
			public static bool StringToEnum<EnumType>(string target, ref EnumType enumValue) {
				int tableSCount = table.Length;
				for (int tableS = 0; tableS < tableSCount; tableS++) {
					if (table[tableS][0] == enumValue.GetType().Name) {
						int tableECount = table[tableS].Length;
						for (int tableE = 1; tableE < tableECount; tableE++) {
							if (table[tableS][tableE] == target) {
								// The index is boxed as an int before the cast, so EnumType must
								// be an enum whose underlying type is int.
								object retObj = tableE - 1;
								enumValue = (EnumType)retObj;
								return true;
							}
						}
						// Returns false when the type's row has no matching string, and enumValue
						// is left as it was.
						return false;
					}
				}
				return false;
			}

			public TimeInfo() {
				// Entries 0 to 13 follow TimeZoneValue in order. The selection starts at index 0,
				// Hawaii.
				timeZoneList = new BECUtil.TimeInfo.TimeZoom[]{
															      new BECUtil.TimeInfo.TimeZoom("Hawaii"    , "Hawaii Standard Time"				, "STD+10:00:00")//0
															    , new BECUtil.TimeInfo.TimeZoom("Yukon"     , "Yukon Standard Time"				, "STD+09:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Yukon DST" , "Yukon Daylight Saving Time"		, "STD+09:00:00DST+08:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Pacific"   , "Pacific Standard Time"				, "STD+08:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Pacific DST", "Pacific Daylight Saving Time"		, "STD+08:00:00DST+07:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Mountain"  , "Mountain Standard Time"				, "STD+07:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Mountain DST","Mountain Daylight Saving Time"		, "STD+07:00:00DST+06:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Central"   , "Central Standard Time"				, "STD+06:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Central DST","Central Daylight Saving Time"		, "STD+06:00:00DST+05:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Eastern"   , "Eastern Standard Time"				, "STD+05:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Eastern DST","Eastern Daylight Saving Time"		, "STD+05:00:00DST+04:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Atlantic"  , "Atlantic Standard Time"				, "STD+04:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Atlantic DST","Atlantic Daylight Saving Time"		, "STD+04:00:00DST+03:00:00_M03.2.0/02:00:00_M11.1.0/02:00:00")
															    , new BECUtil.TimeInfo.TimeZoom("Asia Tokyo", "Asia Tokyo"							, "STD-09:00:00")//13
															    };
			}

			#region Public Properties

			public TimeZoom[] TimeZoneList {
				get { return timeZoneList; }
				set {
					timeZoneList = value;
					// A null list, or one too short for the current index, resets the selection to
					// index 0 and HawaiiStandardTime.
					if ((null == timeZoneList) || (timeZoneList.Length <= selectTimeZoneIndex)) {
						selectTimeZoneIndex = 0;
						timeZone = TimeZoneValue.HawaiiStandardTime;
					}
				}
			}
			private TimeZoom[] timeZoneList;
			private int selectTimeZoneIndex;

			/// <summary>
			/// The getter indexes the list directly. The setter selects the first entry whose three
			/// names all match, and leaves the selection unchanged when none match.
			/// </summary>
			public TimeZoom CurrentTimeZone {
				get {
					if (null == timeZoneList) return null;
					return timeZoneList[selectTimeZoneIndex];
				}
				set {
					if (null == timeZoneList) return;
					for (int i = 0; i < timeZoneList.Length; i++) {
						if ((timeZoneList[i].LongAreaName == value.LongAreaName) &&
							(timeZoneList[i].ShortAreaName == value.ShortAreaName) &&
							(timeZoneList[i].TimeDifference == value.TimeDifference)) {
							selectTimeZoneIndex = i;
							timeZone = (TimeZoneValue)i;
							return;
						}
					}
				}
			}

			public TimeZoneValue TimeZone {
				get { return timeZone; }
				set {
					if (null == timeZoneList) return;
					// An enum value beyond the list length is ignored, so the index and the enum
					// stay in step.
					if (timeZoneList.Length <= (int)value) return;
					timeZone = value;
					selectTimeZoneIndex = (int)value;
				}
			}

			private TimeZoneValue timeZone;
			public FilenameRule TimeSelect {
				get { return timeSelect; }
				set { timeSelect = value; }
			}
			private FilenameRule timeSelect;

			#endregion
		}

		/// <summary>
		/// A missing rule set, a null HashBlock or a null class list lets the number pass.
		/// Otherwise the number passes when it fully matches the format of any rule tied to one of
		/// the classes. It also passes when no listed class has a rule with a non-empty format.
		/// </summary>
		public static bool validateCaseFileNumber(string caseFileNumber, CFNRule cfnrule, List<string> classifyList) {

			// 全割り当てフォルダ
			if (cfnrule == null || cfnrule.HashBlock == null) {
				return true;            // ハッシュテーブルにエントリが登録されていない場合は常に本処理が通過するように
			}

			// 事件名ファイル一覧
			if (classifyList == null) {
				return true;
			}

			// 一致するものがないかチェック
			bool nomatch = true;
			// Example: classes {"A"} and a rule for "A" with format \d{4}. "1234" returns true,
			// while "12a4" clears nomatch and the method ends false.
			foreach (string clsname in classifyList) {
				foreach (CFNRule.Info info in cfnrule.HashBlock) {
					if (clsname == info.clsname && !string.IsNullOrEmpty(info.CFN.Format)) {
						Regex regex = createRegex(info.CFN.Format);
						if (regex != null && regex.IsMatch(caseFileNumber)) {
							return true;
						}
						// This is reached only after a relevant rule fails to match, including one
						// whose format is not a valid pattern.
						nomatch = false;
					}
				}
			}

			// True here means no listed class had a usable rule, so nothing was checked.
			if (nomatch) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Anchors the format so that it must match the whole input. An empty or null format gives
		/// null.
		/// </summary>
		public static Regex createRegex(string format) {
			if (string.IsNullOrEmpty(format)) {
				return null;
			}

			StringBuilder strReg = new StringBuilder();
			// Example: "A\d{3}" becomes "^A\d{3}$", while "^A\d{3}$" is left as it is.
			if (format.Substring(0, 1).CompareTo("^") != 0) {
				strReg.Append("^");
			}

			strReg.Append(format);
			if (format.Substring(format.Length - 1, 1).CompareTo("$") != 0) {
				strReg.Append("$");
			}
			// An invalid pattern gives null instead of an exception. Callers such as
			// validateCaseFileNumber treat null as not matching.
			try {
				return new Regex(strReg.ToString(),RegexOptions.Singleline);
			} catch (System.ArgumentException) {
				// テキストボックスを直接編集してしまうと、正規表現として不正な文字列になり得る為 catchのみ実施
				return null;
			} catch (System.Exception ex) {
				throw ex;
			}
		}
	}
}
