/*
 * Turns application events into three kinds of output: error-log records, Windows event-log
 * entries and operation-log (user log) records. Error output goes through OutputErrLog and can be
 * switched off with the static output flag. Event-log methods wrap their messages in a list and
 * pass it with a category, entry type and event ID to WriteEventLogEntry. WriteEventLogEntry
 * resolves "<RES>" resource keys, adds thread and CPU text and hands the result to ICVEventLog,
 * along with two thresholds that are loaded on first use and cached. Operation-log methods fill
 * the positional slots of an ICVLoggingForBE and call OutputUserLog; the streaming methods first
 * build a multi-line text from the private mkStr helpers. The integrity-check methods walk
 * IntegrityChecker results, writing one record for each completed file and, in most cases, one
 * event-level record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Resources;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.Extend;

using Lorvolin.PRIVATRA.ICV.BES.LOG;
using Lorvolin.PRIVATRA.ICV.BES.Utility;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;

namespace Lorvolin.PRIVATRA.ICV.BES.Local
{
	/// <summary>
	/// 保守ログ出力用クラス
	/// </summary>
	internal class BesOutputLog
	{
		/// <summary>
		/// ログを出力するか否かを示す値を取得または設定します。
		/// </summary>
		public static bool OUTPUT
		{
			// Reads and writes the static output field, which starts true. Only the four-argument
			// OutputError checks it; the event-log and operation-log methods in this class ignore
			// it.
			get { return BesOutputLog.output; }
			set { BesOutputLog.output = value; }
		}

		/// <summary>
		/// エラーログ出力
		/// </summary>
		/// <param name="userID">ユーザーID</param>
		/// <param name="paramA">パラメータA</param>
		/// <param name="paramB">パラメータB</param>
		/// <param name="method">出力メソッド</param>
		public static void OutputError(uint userID, string paramA, string paramB, string method)
		{
			// Only this flag is checked here. The shorter overloads also check
			// ICVLogging.EnableErrLog first, so a direct call to this overload skips that gate.
			// The caller's method name goes first in the class-info array, followed by two fixed
			// names.
			if (output)
			{
				//クラス名の情報取得
				string[] classInfoArray = { method, "OutputErrLog", "OutputError" };

				//運用ログ生成に必要なデータを設定
				ICVLoggingForBE errorLog = new ICVLoggingForBE(userID, paramA, paramB);

				//運用ログ出力
				errorLog.OutputErrLog(classInfoArray);
			}
		}

		/// <summary>
		/// エラーログ出力
		/// </summary>
		/// <param name="param">出力メッセージ</param>
		public static void OutputError(string param)
		{
			// Passes user ID 0, an empty second parameter and the fixed method name "OutputError".
			// Records from this overload therefore carry the same method name as every other short
			// call.
			if (ICVLogging.EnableErrLog)
			{
				//パラメータを設定して出力関数を呼ぶ
				OutputError(0, param, string.Empty, "OutputError");
			}
		}

		/// <summary>
		/// エラーログ出力
		/// </summary>
		/// <param name="paramA">出力メッセージA</param>
		/// <param name="paramB">出力メッセージB</param>
		public static void OutputError(string paramA, string paramB)
		{
			// Works like the single-message overload, but paramB is passed through instead of an
			// empty string.
			if (ICVLogging.EnableErrLog)
			{
				//パラメータを設定して出力関数を呼ぶ
				OutputError(0, paramA, paramB, "OutputError");
			}
		}

		/// <summary>
		/// Diskに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputDiskEventLog(string mesRes, bool success = false)
		{
			// The single message is wrapped in a one-element list because WriteEventLogEntry takes
			// a list by reference. With success left at its default of false, the entry is written
			// as Error, not Information.
			List<string> list = new List<string>();
			list.Add(mesRes);
			WriteEventLogEntry(EventTaskCategory.Disk, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Nothing, ref list);
		}

		/// <summary>
		/// Diskに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputDiskEventLog(List<string> mesRes, bool success = false)
		{
			// The caller's list is passed by reference, but WriteEventLogEntry only iterates it,
			// so its contents are left as they were.
			WriteEventLogEntry(EventTaskCategory.Disk, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Nothing, ref mesRes);
		}

		/// <summary>
		/// Networkに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputNetworkEventLog(string mesRes, bool success = false)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// Like the Disk overloads, uses EventID.Nothing; only the Network category tells these
			// entries apart.
			WriteEventLogEntry(EventTaskCategory.Network, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Nothing, ref list);
		}

		/// <summary>
		/// Networkに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputNetworkEventLog(List<string> mesRes, bool success = false)
		{
			WriteEventLogEntry(EventTaskCategory.Network, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Nothing, ref mesRes);
		}

		/// <summary>
		/// AddToLibrary実行時のイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputAddToLibEventLog(string mesRes, bool success = false)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// Unlike Disk and Network, this passes a specific event ID (AddToLib) as well as the
			// AddToLib category.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.AddToLib, ref list);
		}

		/// <summary>
		/// AddToLibrary実行時のイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputAddToLibEventLog(List<string> mesRes, bool success = false)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.AddToLib, ref mesRes);
		}

		/// <summary>
		/// Uploadに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputUploadEventLog(string mesRes, bool success = false)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// Uses the AddToLib category, so only the Upload event ID separates these entries from
			// AddToLibrary entries.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Upload, ref list);
		}

		/// <summary>
		/// Uploadに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputUploadEventLog(List<string> mesRes, bool success = false)
		{
			// The list form uses the same category and event ID as the string form above.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Upload, ref mesRes);
		}

		/// <summary>
		/// Streamingに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputStreamingEventLog(string mesRes, bool success)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// success has no default here, so callers must state the outcome. The category is
			// again AddToLib, and the entry is identified by EventID.Streaming.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Streaming, ref list);
		}

		/// <summary>
		/// Streamingに関するイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputStreamingEventLog(List<string> mesRes, bool success)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Streaming, ref mesRes);
		}

		/// <summary>
		/// 出力するスケジュールのイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputScheduleEventLog(string mesRes, bool success)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// The schedule entries also use the AddToLib category and are told apart by
			// EventID.Schedule. success must be supplied.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Schedule, ref list);
		}

		/// <summary>
		/// 出力するスケジュールのイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputScheduleEventLog(List<string> mesRes, bool success)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Schedule, ref mesRes);
		}

		/// <summary>
		/// BackWorker内のイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputBECEventLog(string mesRes, bool success = false)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// Worker-thread entries use EventID.BECWork under the AddToLib category and default to
			// Error.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.BECWork, ref list);
		}

		/// <summary>
		/// BackWorker内のイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputBECEventLog(List<string> mesRes, bool success = false)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.BECWork, ref mesRes);
		}

		/// <summary>
		/// HTTPログイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputHTTPEventLog(string mesRes, bool success)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// HTTP entries require an explicit success flag and carry EventID.HTTP.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.HTTP, ref list);
		}

		/// <summary>
		/// HTTPログイベントログを出力します。
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputHTTPEventLog(List<string> mesRes, bool success)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.HTTP, ref mesRes);
		}

		/// <summary>
		/// その他のイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputElseEventLog(string mesRes, bool success = false)
		{
			List<string> list = new List<string>();
			list.Add(mesRes);
			// Catch-all entries use EventID.Else and default to Error when success is omitted.
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Else, ref list);
		}
		/// <summary>
		/// その他のイベントログ
		/// </summary>
		/// <param name="mesRes">出力するイベントログ</param>
		/// <param name="success">成功／失敗</param>
		public static void OutputElseEventLog(List<string> mesRes, bool success = false)
		{
			WriteEventLogEntry(EventTaskCategory.AddToLib, success ? EventLogEntryType.Information : EventLogEntryType.Error, EventID.Else, ref mesRes);
		}


		/// <summary>
		/// 文字列をフォーマットします。
		/// </summary>
		/// <param name="format">フォーマット</param>
		/// <param name="args">引数</param>
		/// <returns>変換後の文字列</returns>
		public static string StringFormat(string format, params object[] args)
		{
			string val = String.Empty;

			// Only a format that begins with "<RES>" is treated as a resource key. A string with
			// "<RES>" later in it, such as "x<RES>", is used as a literal format. A null format
			// throws here, before the try is entered.
			if (format.IndexOf("<RES>") == 0)
			{
				val = ICVResource.GetString(format);
			}
			else
			{
				val = format;
			}

			try
			{
				// Formatting failures are swallowed and return an empty string instead of
				// throwing. Examples are "{2}" with only two args, or a null string coming back
				// from the resource lookup.
				return String.Format(val, args);
			}
			catch
			{
				return String.Empty;
			}
		}


		/// <summary>
		/// 文字列のリストを生成します。
		/// </summary>
		/// <param name="args">文字列</param>
		/// <returns>文字列のリスト</returns>
		public static List<string> StringList(params string[] args)
		{
			List<string> list = new List<string>();

			// A null args array makes the foreach throw, and the catch turns that into an empty
			// list. Null elements inside a non-null array are still added.
			try
			{
				foreach (string val in args)
				{
					list.Add(val);
				}
			}
			catch { }

			return list;
		}

		/// <summary>
		/// ストリーミング開始操作ログ情報を出力する
		/// </summary>
		/// <param name="opeLogPrm">備考情報のデータ</param>
		/// <param name="nowVCh">現在送受信中のストリーミング映像チャンネル</param>
		public static void OutputStreamingStart(OpeLogParamForStreaming opeLogPrm, StrmVideoChannel nowVCh)
		{

			// Parameter-A text is built in a fixed order: five free fields, two officers, the
			// camera name, then the two IP lines. For an unmapped channel the camera line reads
			// "Camera : " with nothing after it.
			string camera = cnvVChToName(nowVCh);

			StringBuilder strBufParA = new StringBuilder();
			strBufParA.Append(mkStrPramA_FreeFields(opeLogPrm));
			strBufParA.Append(mkStrParamA_Officers(opeLogPrm));
			strBufParA.AppendLine(string.Format("Camera : {0}", camera));
			strBufParA.Append(mkStrParamA_IPAddress(opeLogPrm));
			string strParamA = strBufParA.ToString();
			// The user field is "<USERID>" followed by the numeric ID; user 42 gives "<USERID>42".
			// The machine name goes in the fourth slot and the assembled text in the sixth. Entity
			// ID and the remaining text slots are null.
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + opeLogPrm.userID.ToString(), OperationKind.OpeKindGenereStreamingStart, null,
					opeLogPrm.machinename, null, strParamA, null, opeLogPrm.success, (Nullable<int>)opeLogPrm.eID);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミング終了操作ログ情報を出力する
		/// </summary>
		/// <param name="opeLogPrm">備考情報のデータ</param>
		/// <param name="nowVCh">現在送受信中のストリーミング映像チャンネル</param>
		public static void OutputStreamingStop(OpeLogParamForStreaming opeLogPrm, StrmVideoChannel nowVCh)
		{

			// Same text layout and record slots as the start record; only the OperationKind
			// differs.
			string camera = cnvVChToName(nowVCh);

			StringBuilder strBufParA = new StringBuilder();
			strBufParA.Append(mkStrPramA_FreeFields(opeLogPrm));
			strBufParA.Append(mkStrParamA_Officers(opeLogPrm));
			strBufParA.AppendLine(string.Format("Camera : {0}", camera));
			strBufParA.Append(mkStrParamA_IPAddress(opeLogPrm));
			string strParamA = strBufParA.ToString();
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + opeLogPrm.userID.ToString(), OperationKind.OpeKindGenereStreamingStop, null,
					opeLogPrm.machinename, null, strParamA, null, opeLogPrm.success, (Nullable<int>)opeLogPrm.eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミング録画開始操作ログ情報を出力する
		/// </summary>
		/// <param name="opeLogPrm">備考情報のデータ</param>
		/// <param name="nowVCh">現在送受信中のストリーミング映像チャンネル</param>
		public static void OutputStreamingRecStart(OpeLogParamForStreaming opeLogPrm, StrmVideoChannel nowVCh)
		{
			// Same layout as the other streaming records, logged under the recording-start
			// OperationKind.
			string camera = cnvVChToName(nowVCh);

			StringBuilder strBufParA = new StringBuilder();
			strBufParA.Append(mkStrPramA_FreeFields(opeLogPrm));
			strBufParA.Append(mkStrParamA_Officers(opeLogPrm));
			strBufParA.AppendLine(string.Format("Camera : {0}", camera));
			strBufParA.Append(mkStrParamA_IPAddress(opeLogPrm));
			string strParamA = strBufParA.ToString();

			// eID is passed here without the explicit Nullable<int> cast that the sibling methods
			// use.
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + opeLogPrm.userID.ToString(), OperationKind.OpeKindGenereStreamingRecStart, null,
				opeLogPrm.machinename, null, strParamA, null, opeLogPrm.success, opeLogPrm.eID);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミング録画終了操作ログ情報を出力する
		/// </summary>
		/// <param name="opeLogPrm">備考情報のデータ</param>
		/// <param name="nowVCh">現在送受信中のストリーミング映像チャンネル</param>
		public static void OutputStreamingRecStop(OpeLogParamForStreaming opeLogPrm, StrmVideoChannel nowVCh)
		{

			// Same layout again, under the recording-stop OperationKind.
			string camera = cnvVChToName(nowVCh);

			StringBuilder strBufParA = new StringBuilder();
			strBufParA.Append(mkStrPramA_FreeFields(opeLogPrm));
			strBufParA.Append(mkStrParamA_Officers(opeLogPrm));
			strBufParA.AppendLine(string.Format("Camera : {0}", camera));
			strBufParA.Append(mkStrParamA_IPAddress(opeLogPrm));
			string strParamA = strBufParA.ToString();
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + opeLogPrm.userID.ToString(), OperationKind.OpeKindGenereStreamingRecStop, null,
					opeLogPrm.machinename, null, strParamA, null, opeLogPrm.success, (Nullable<int>)opeLogPrm.eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミング映像切替指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="opeLogPrm">備考情報のデータ</param>
		/// <param name="fromVCh">切替指示前に送受信していたストリーミング映像チャンネル。</param>
		/// <param name="toVCh">切替指示後に送受信していたストリーミング映像チャンネル。</param>
		public static void OutputStreamingChangeCamera(OpeLogParamForStreaming opeLogPrm, StrmVideoChannel fromVCh, StrmVideoChannel toVCh)
		{

			// Both channels are converted to names before the text is built. Either one can come
			// back empty if its value is unmapped.
			string fromCamera = cnvVChToName(fromVCh);
			string toCamera = cnvVChToName(toVCh);

			StringBuilder strBufParA = new StringBuilder();
			strBufParA.Append(mkStrPramA_FreeFields(opeLogPrm));
			strBufParA.Append(mkStrParamA_Officers(opeLogPrm));
			// Two camera lines, old first and then new, take the place of the single Camera line
			// used by the other streaming records.
			strBufParA.AppendLine(string.Format("Old Camera : {0}", fromCamera));
			strBufParA.AppendLine(string.Format("New Camera : {0}", toCamera));
			strBufParA.Append(mkStrParamA_IPAddress(opeLogPrm));
			string strParamA = strBufParA.ToString();
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + opeLogPrm.userID.ToString(), OperationKind.OpeKindGenereStreamingChangeCamera, null,
					opeLogPrm.machinename, null, strParamA, null, opeLogPrm.success, (Nullable<int>)opeLogPrm.eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 映像チャンネルを表示名に変換する
		/// </summary>
		/// <param name="vCh">映像チャンネル</param>
		/// <returns>表示名</returns>
		static private string cnvVChToName(StrmVideoChannel vCh)
		{
			string retName;

			// CH_1 maps to "Front" and CH_2 through CH_6 map to "Other1" through "Other5". Any
			// other value gives an empty string rather than an exception.
			switch (vCh)
			{
				case StrmVideoChannel.CH_1:
					retName = "Front";
					break;
				case StrmVideoChannel.CH_2:
					retName = "Other1";
					break;
				case StrmVideoChannel.CH_3:
					retName = "Other2";
					break;
				case StrmVideoChannel.CH_4:
					retName = "Other3";
					break;
				case StrmVideoChannel.CH_5:
					retName = "Other4";
					break;
				case StrmVideoChannel.CH_6:
					retName = "Other5";
					break;
				default:
					retName = string.Empty;
					break;
			}

			return retName;
		}
		/// <summary>
		/// 操作ログのフリー欄文字列を作成する
		/// </summary>
		/// <param name="opeLogPrm">操作ログ用情報構造体</param>
		/// <returns>操作ログのフリー欄文字列</returns>
		static private string mkStrPramA_FreeFields(OpeLogParamForStreaming opeLogPrm)
		{
			StringBuilder strBuf = new StringBuilder();

			// Each field is written as "name : value" with a trailing newline. String.Format
			// prints a null name or value as empty, so an unused field still produces a " : "
			// line. The block is therefore always exactly five lines.
			strBuf.AppendLine(string.Format("{0} : {1}", opeLogPrm.fieldName1, opeLogPrm.fieldValue1));
			strBuf.AppendLine(string.Format("{0} : {1}", opeLogPrm.fieldName2, opeLogPrm.fieldValue2));
			strBuf.AppendLine(string.Format("{0} : {1}", opeLogPrm.fieldName3, opeLogPrm.fieldValue3));
			strBuf.AppendLine(string.Format("{0} : {1}", opeLogPrm.fieldName4, opeLogPrm.fieldValue4));
			strBuf.AppendLine(string.Format("{0} : {1}", opeLogPrm.fieldName5, opeLogPrm.fieldValue5));

			return strBuf.ToString();
		}

		/// <summary>
		/// 操作ログの出張関係者欄文字列を作成する
		/// </summary>
		/// <param name="opeLogPrm">操作ログ用情報構造体</param>
		/// <returns>操作ログの出張関係者欄文字列</returns>
		static private string mkStrParamA_Officers(OpeLogParamForStreaming opeLogPrm)
		{
			StringBuilder strBuf = new StringBuilder();

			// Always two lines, whether or not the officer values are set.
			strBuf.AppendLine(string.Format("Officer1 : {0}", opeLogPrm.officer1));
			strBuf.AppendLine(string.Format("Officer2 : {0}", opeLogPrm.officer2));

			return strBuf.ToString();
		}

		/// <summary>
		/// 操作ログのIP欄文字列を作成する
		/// </summary>
		/// <param name="opeLogPrm">操作ログ用情報構造体</param>
		/// <returns>操作ログのIP欄文字列</returns>
		static private string mkStrParamA_IPAddress(OpeLogParamForStreaming opeLogPrm)
		{
			StringBuilder strBuf = new StringBuilder();

			strBuf.AppendLine(string.Format("IP Address(From) : {0}", opeLogPrm.fromIPAddress));
			// Append is used rather than AppendLine, so the last IP line has no trailing newline.
			// The whole parameter-A text therefore ends right after the destination address.
			strBuf.Append(string.Format("IP Address(To) : {0}", opeLogPrm.toIPAddress));

			return strBuf.ToString();
		}

		/// <summary>
		/// 運用ログ保存指示操作ログ情報を出力します。
		/// </summary>
		/// <param name="name">出力先マシン名</param>
		/// <param name="id">アプリケーション識別コード</param>
		/// <param name="version">version情報</param>
		/// <param name="success">処理結果</param>
		/// <param name="eID">エラーID</param>
		public static void OutputUpdateResult(string name, SoftwareID id, string version, bool success, Nullable<int> eID)
		{
			// The back worker's name from BesEnviroment is used as the user. The SoftwareID goes
			// into the fifth slot as its integer value, e.g. "3", and the version text into the
			// sixth.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(BesEnviroment.BackWorkerName, OperationKind.OpeKindGenereMachineExecuteUpdate, null,
				name, ((int)id).ToString(), version, null, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">指示操作を行ったユーザーのID。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。</param>
		public static void OutputVerifyResult(int userID, int entityID, string path, string result, bool success, int? eID)
		{
			// Converts the numeric ID into the "<USERID>n" form and delegates to the string
			// overload.
			OutputVerifyResult("<USERID>" + userID.ToString(), entityID, path, result, success, eID);
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputVerifyResult(string name, int entityID, string path, string result, bool success, int? eID = null)
		{
			// The file-name slot holds the fixed "<FILENAME>" placeholder and the fifth slot holds
			// "Result". The folder path goes in the sixth slot and the caller's result string in
			// the seventh.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsIntegritycheck, entityID,
																"<FILENAME>", "Result", path, result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">指示操作を行ったユーザーのID。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="checker">検証結果。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。</param>
		public static void OutputAV3VerifyResult(int userID, int entityID, string path, IntegrityChecker checker, string result, bool success, int? eID)
		{
			// Builds the "<USERID>n" form and delegates, passing the checker through unchanged.
			OutputAV3VerifyResult("<USERID>" + userID.ToString(), entityID, path, checker, result, success, eID);
		}

		/// <summary>
		/// AV3改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="checker">検証結果。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputAV3VerifyResult(string name, int entityID, string path, IntegrityChecker checker, string result = "0", bool success = false, int? eID = null)
		{
			// A null checker skips every per-file record, but the event-level record below is
			// still written.
			if (null != checker)
			{
				// Audio-video file results are logged before metadata results. Entries whose
				// IsComplete returns false are skipped.
				foreach (IntegrityChecker.FileIntegrityCheckInfo fileCheckInfo in checker.Av3Result)
				{
					if (fileCheckInfo.IsComplete())
					{
						// The result column is "1" when BesErrorUtl.IsSuccess accepts the file's
						// result and "0" otherwise. The success flag is also true when the result
						// equals ErrorContentsIntegrityCheck. So such a file logs "0" with success
						// true, while any other error logs "0" with success false. Per-file error
						// IDs are null.
						OutputAV3FileVerifyResult(name, entityID, fileCheckInfo.FileName, path, (BesErrorUtl.IsSuccess(fileCheckInfo.Result) ? "1" : "0"), (BesErrorUtl.IsSuccess(fileCheckInfo.Result) || fileCheckInfo.Result == BesErrorID.ErrorContentsIntegrityCheck), null);
					}
				}
				foreach (IntegrityChecker.FileIntegrityCheckInfo fileCheckInfo in checker.MetaResult)
				{
					if (fileCheckInfo.IsComplete())
					{
						OutputAV3FileVerifyResult(name, entityID, fileCheckInfo.FileName, path, (BesErrorUtl.IsSuccess(fileCheckInfo.Result) ? "1" : "0"), (BesErrorUtl.IsSuccess(fileCheckInfo.Result) || fileCheckInfo.Result == BesErrorID.ErrorContentsIntegrityCheck), null);
					}
				}
			}
			// Written once per call, after all file records, using the caller's result, success
			// and eID. With the defaults, this means result "0" and success false.
			OutputAV3EventVerifyResult(name, entityID, result, success, eID);
		}

		/// <summary>
		/// イベント単位の改竄確認指示操作ログ情報を出力する。（AV3）
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputAV3EventVerifyResult(string name, int entityID, string result, bool success, int? eID)
		{
			// Uses the "<EVENTNAME>" and "<AVFILELIST>" placeholders where the per-file records
			// put a file name and a path.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsIntegritycheck, entityID,
																"<EVENTNAME>", "Result", "<AVFILELIST>", result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// AV3改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="filename">ファイル名</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputAV3FileVerifyResult(string name, int entityID, string filename, string path, string result, bool success, int? eID)
		{
			// One record per file, under the same OperationKind as the event-level AV3 record.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsIntegritycheck, entityID,
																filename, "Result", path, result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">指示操作を行ったユーザーのID。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="checker">検証結果。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。</param>
		public static void OutputNonAVVerifyResult(int userID, int entityID, string path, IntegrityChecker checker, string result, bool success, int? eID)
		{
			// Builds the "<USERID>n" form and delegates to the string overload.
			OutputNonAVVerifyResult("<USERID>" + userID.ToString(), entityID, path, checker, result, success, eID);
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="checker">検証結果。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputNonAVVerifyResult(string name, int entityID, string path, IntegrityChecker checker, string result = "0", bool success = false, int? eID = null)
		{
			// Per-file records in this branch are written only when the checker exists and
			// IsFixedSecurity is true.
			if (null != checker && checker.IsFixedSecurity == true)
			{
				foreach (IntegrityChecker.FileIntegrityCheckInfo fileCheckInfo in checker.NonAVResultList)
				{
					if (fileCheckInfo.IsComplete())
					{
						OutputNonAVFileVerifyResult(name, entityID, fileCheckInfo.FileName, path, (BesErrorUtl.IsSuccess(fileCheckInfo.Result) ? "1" : "0"), (BesErrorUtl.IsSuccess(fileCheckInfo.Result) || fileCheckInfo.Result == BesErrorID.ErrorContentsIntegrityCheck), null);
					}
				}
			}

			// A null checker writes only the event-level line.
			if (null == checker || checker.IsFixedSecurity == true)
			{
				// With fixed security, the file records above are followed by this event record.
				// Without a checker, only this event record is written. When IsFixedSecurity is
				// false, the else branch writes the file records and no event record. In each
				// case, every completed file of a non-null checker is logged exactly once.
				OutputNonAVEventVerifyResult(name, entityID, result, success, eID);
			}
			else
			{
				// Uses the same per-file rule as the fixed-security loop: "1" or "0" from
				// IsSuccess, with success also true for ErrorContentsIntegrityCheck.
				foreach (IntegrityChecker.FileIntegrityCheckInfo fileCheckInfo in checker.NonAVResultList)
				{
					if (fileCheckInfo.IsComplete())
					{
						OutputNonAVFileVerifyResult(name, entityID, fileCheckInfo.FileName, path, (BesErrorUtl.IsSuccess(fileCheckInfo.Result) ? "1" : "0"), (BesErrorUtl.IsSuccess(fileCheckInfo.Result) || fileCheckInfo.Result == BesErrorID.ErrorContentsIntegrityCheck), null);
					}
				}
			}
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputNonAVEventVerifyResult(string name, int entityID, string result, bool success, int? eID)
		{
			// Non-AV records use their own OperationKind and the "<NONAVFILELIST>" placeholder in
			// the path slot.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsNonAVIntegrityCheck, entityID,
																"<EVENTNAME>", "Result", "<NONAVFILELIST>", result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 改竄確認指示操作ログ情報を出力する。
		/// </summary>
		/// <param name="name">ユーザーID、または処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="filename">ファイル名</param>
		/// <param name="path">検証対象のコンテンツファイルのフォルダへのパス。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputNonAVFileVerifyResult(string name, int entityID, string filename, string path, string result, bool success, int? eID)
		{
			// Slot layout matches OutputAV3FileVerifyResult; only the OperationKind differs.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsNonAVIntegrityCheck, entityID,
																filename, "Result", path, result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ウェアラブルカメラデータ改竄確認指示操作ログ情報を出力する
		/// </summary>
		/// <param name="userID">指示操作を行ったユーザーのID。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのパス。</param>
		/// <param name="fileName">ファイル名。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か</param>
		/// <param name="eID">エラーID</param>
		public static void OutputWcamVerifyResult(int userID, int entityID, string path, string fileName, string result, bool success, int? eID)
		{
			// Builds the "<USERID>n" form and delegates to the string overload.
			OutputWcamVerifyResult("<USERID>" + userID.ToString(), entityID, path, fileName, result, success, eID);
		}

		/// <summary>
		/// ウェアラブルカメラデータ改竄確認指示操作ログ情報を出力する
		/// </summary>
		/// <param name="name">ユーザーID。</param>
		/// <param name="entityID">検証対象のコンテンツのID</param>
		/// <param name="path">検証対象のコンテンツファイルのパス。</param>
		/// <param name="fileName">ファイル名。</param>
		/// <param name="result">検証完了時であり、かつ、全てのファイルについて検証結果が完了している場合は、RESULT_OK
		/// 、上記以外の場合はRESULT_NGで固定。</param>
		/// <param name="success">処理が成功したか否か</param>
		/// <param name="eID">エラーID</param>
		public static void OutputWcamVerifyResult(string name, int entityID, string path, string fileName, string result, bool success, int? eID = null)
		{
			// A single record for one wearable-camera file; no checker is walked here, so the
			// caller supplies the result directly.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(name, OperationKind.OpeKindGenereContentsWcamIntegrityCheck, entityID,
																fileName, "Result", path, result, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 利用者ログイン操作ログ情報を出力する。
		/// </summary>
		/// <param name="userName">処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		public static void OutputUserSettingLogin(string userName, bool success, int? eID)
		{
			// Passes null for machine type, hardware ID and IP, so those slots are left empty.
			OutputUserSettingLogin(userName, success, eID, null, null, null);
		}

		/// <summary>
		/// 利用者ログイン操作ログ情報を出力する。
		/// </summary>
		/// <param name="userName">処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="eID">エラーID。成功時はnullを代入する。</param>
		/// <param name="type">マシン種別</param>
		/// <param name="hardwareId">ハードウェアID</param>
		/// <param name="ipAddress">IPアドレス</param>
		public static void OutputUserSettingLogin(string userName, bool success, int? eID, MachineType? type, int? hardwareId, string ipAddress)
		{
			// The nullable hardware ID and machine type become strings only when they have a
			// value; otherwise the slot is null. MachineType is logged as its integer value.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userName, OperationKind.OpeKindGenereUsersLogin, null, hardwareId.HasValue ? hardwareId.ToString() : null, type.HasValue ? ((int)type.Value).ToString() : null, ipAddress, null, success, eID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 利用者ログアウト操作ログ情報を出力する。
		/// </summary>
		/// <param name="userName">処理指示操作を行ったユーザーの氏名。</param>
		/// <param name="type">マシン種別</param>
		/// <param name="hardwareId">ハードウェアID</param>
		/// <param name="ipAddress">IPアドレス</param>
		public static void OutputUserSettingLogout(string userName, MachineType? type, int? hardwareId, string ipAddress)
		{
			// Logout is recorded as successful with no error ID, whatever happened.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userName, OperationKind.OpeKindGenereUsersLogout, null, hardwareId.HasValue ? hardwareId.ToString() : null, type.HasValue ? ((int)type.Value).ToString() : null, ipAddress, null, true, null);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ネットワーク設定操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="dbConnect">設定するDBの識別名称。</param>
		/// <param name="oldDBConnect">変更前DB接続先情報</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="errID">エラーID。成功時はnullを代入する</param>
		public static void OutputNetworkSettingForDBConnect(int? userID, string dbConnect, string oldDBConnect, bool success, int? errID)
		{
			string userStr;

			// A null user ID gives an empty user string, not a bare "<USERID>". The other setting
			// methods below follow the same rule.
			if (userID.HasValue)
			{
				userStr = "<USERID>" + userID.ToString();
			}
			else
			{
				userStr = String.Empty;
			}

			// The fifth slot names the setting "ServerConnectDBName". The old connection text goes
			// in the sixth slot and the new one in the seventh.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, OperationKind.OpeKindGenereSystemSetNetwork, null,
																null, "ServerConnectDBName", oldDBConnect, dbConnect, success, errID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミング関連の共有設定操作ログを出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="setType">設定種類、以下設定種類の当該引数には説明書を参照して下さい。
		/// （コマンド設定など）</param>
		/// <param name="setParamA">フリー入力欄:各設定で設定した文字列を代入する（ファイル名など）。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="errID">エラーID。成功時はnullを代入する</param>
		public static void OutputOtherSettingForStreaming(int? userID, string setType, string setParamA, bool success, int? errID)
		{
			string userStr;

			if (userID.HasValue)
			{
				userStr = "<USERID>" + userID.ToString();
			}
			else
			{
				userStr = String.Empty;
			}

			// The setting type goes in the fifth slot and the free text in the sixth. The
			// target-data slot is null, unlike the OSD and rule methods further down.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, OperationKind.OpeKindGenereSystemSetOther, null,
																null, setType, setParamA, null, success, errID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 要求種別の追加・削除操作ログを出力する。
		/// </summary>
		/// <param name="prm">変更後の共有設定</param>
		/// <param name="processUserID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="beforOtherSetting">変更前の共有設定</param>
		public static void OutputOtherSettingRequestType(Lorvolin.PRIVATRA.ICV.BES.Base.OtherSetting prm, int processUserID, Lorvolin.PRIVATRA.ICV.BES.Base.OtherSetting beforOtherSetting)
		{
			// Both settings must be non-null, since GetRequestType is called on each. Deletions
			// (old types missing from the new list) are logged first, then additions (new types
			// missing from the old list). Example: before {A, B} and after {B, C} logs A as
			// deleted and then C as added; B is not logged.
			string[] beforeRequestType = beforOtherSetting.GetRequestType();
			string[] afterRequestType = prm.GetRequestType();
			List<string> reqList = Get_RequestTypeLog(beforeRequestType, afterRequestType);
			OutputRequestTypeReport(processUserID, reqList, OperationKind.OpeKindGenereRequestTypeRegistDel);
			reqList = Get_RequestTypeLog(afterRequestType, beforeRequestType);
			OutputRequestTypeReport(processUserID, reqList, OperationKind.OpeKindGenereRequestTypeRegistAdd);
		}

		/// <summary>
		/// 比較対象に含まれない要求種別のリストを作成する。
		/// </summary>
		/// <param name="baseReqTypes">基準の要求種別</param>
		/// <param name="targetReqTypes">比較対象の要求種別</param>
		/// <returns>比較対象に含まれない要求種別のリスト</returns>
		static private List<string> Get_RequestTypeLog(string[] baseReqTypes, string[] targetReqTypes)
		{
			List<string> list = new List<string>();
			// A null base array gives an empty list, so nothing is logged for that direction.
			if (baseReqTypes == null)
			{
				return list;
			}
			foreach (string reqType in baseReqTypes)
			{
				// A null target array filters nothing, so every base entry is returned. Duplicate
				// entries in the base are kept, and each one produces its own record.
				if (targetReqTypes != null)
				{
					if (0 <= Array.IndexOf(targetReqTypes, reqType))
					{
						continue;
					}
				}
				list.Add(reqType);
			}
			return list;
		}

		/// <summary>
		/// 要求種別ごとに操作ログを出力する。
		/// </summary>
		/// <param name="processUserID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="requestTypeList">要求種別のリスト</param>
		/// <param name="operationKind">操作種別</param>
		static private void OutputRequestTypeReport(int processUserID, List<string> requestTypeList, OperationKind operationKind)
		{
			string userStr = "<USERID>" + processUserID.ToString();
			// Writes one record per request type, each marked successful with no error ID. An
			// empty list writes nothing.
			for (int index = 0; index < requestTypeList.Count; index++)
			{
				ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, operationKind, null,
																	requestTypeList[index], null, null, null, true, null);
				operationLog.OutputUserLog();
			}
		}
		/// <summary>
		/// イベントオフロード設定操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="setType">設定種類。（コマンド設定など）</param>
		/// <param name="data">対象データ</param>
		/// <param name="setParamA">フリー入力欄:各設定で設定した文字列</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="errID">エラーID。成功時はnullを代入する。</param>
		public static void OutputOtherSettingForOffloadRule(int? userID, string setType, string data, string setParamA, bool success, int? errID)
		{
			string userStr;

			if (userID.HasValue)
			{
				userStr = "<USERID>" + userID.ToString();
			}
			else
			{
				userStr = String.Empty;
			}

			// The target data goes in the fourth slot, under the event-offload-rule OperationKind.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, OperationKind.OpeKindGenereRegisterEventOffloadRule, null,
																data, setType, setParamA, null, success, errID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミングOSD設定ルール操作ログを出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="setType">設定種類。（コマンド設定など）</param>
		/// <param name="data">対象データ</param>
		/// <param name="setParamA">フリー入力欄:各設定で設定した文字列</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="errID">エラーID。成功時はnullを代入する</param>
		public static void OutputStreamingOSDSetting(int? userID, string setType, string data, string setParamA, bool success, int? errID)
		{
			string userStr;

			if (userID.HasValue)
			{
				userStr = "<USERID>" + userID.ToString();
			}
			else
			{
				userStr = String.Empty;
			}

			// Shares OpeKindGenereSystemSetOther with OutputOtherSettingForStreaming, but also
			// fills the fourth slot with the target data.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, OperationKind.OpeKindGenereSystemSetOther, null,
																data, setType, setParamA, null, success, errID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// ストリーミングAVルール設定ルール操作ログを出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="setType">設定種類。（コマンド設定など）</param>
		/// <param name="data">対象データ</param>
		/// <param name="setParamA">フリー入力欄:各設定で設定した文字列</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="errID">エラーID。成功時はnullを代入する</param>
		public static void OutputStreamingRuleSetting(int? userID, string setType, string data, string setParamA, bool success, int? errID)
		{
			string userStr;

			if (userID.HasValue)
			{
				userStr = "<USERID>" + userID.ToString();
			}
			else
			{
				userStr = String.Empty;
			}

			// Writes a record identical in layout and OperationKind to the OSD setting record. The
			// two can only be told apart by the setType and data the caller passes.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userStr, OperationKind.OpeKindGenereSystemSetOther, null,
																data, setType, setParamA, null, success, errID);
			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 出力を行います
		/// </summary>
		/// <param name="log">ログデータ</param>
		/// <param name="id">BackEnd側からのログなのか判断するID</param>
		/// <returns>出力結果</returns>
		protected static bool Output(ref ICVLoggingForBE log, ulong id)
		{
			//0の時はBackEnd
			if (id == 0)
			{
				// Returns the bool from the chosen ICVLoggingForBE call unchanged. log is taken by
				// reference but never reassigned here.
				return log.OutputAutLog();
			}
			else
			{
				return log.OutputUserLog();
			}
		}

		/// <summary>
		/// イベントログを出力します。
		/// </summary>
		/// <param name="category">イベントカテゴリ</param>
		/// <param name="type">イベント種別</param>
		/// <param name="id">イベントID</param>
		/// <param name="message">出力内容</param>
		protected static void WriteEventLogEntry(EventTaskCategory category, EventLogEntryType type, EventID id, ref List<string> message)
		{
			// Builds one text block from the list, one line per entry. It then appends a thread
			// line with the managed thread ID and name (empty if the thread is unnamed) and a CPU
			// average, and passes the block to ICVEventLog with the cached thresholds.
			string sMess = string.Empty;
			string strTemp = null;

			//リストデータを1項目ごとにチェックし、メッセージを作る
			foreach (string str in message)
			{
				// An entry starting with "<RES>" is looked up as a resource key. If the lookup
				// returns null, the entry is dropped rather than logged as the raw key. Null
				// entries are skipped too, so a list of only nulls yields just the thread and CPU
				// text.
				if (null != str && 0 == str.IndexOf("<RES>"))
				{
					strTemp = ICVResource.GetString(str);
					if (null != strTemp)
					{
						sMess += strTemp + Environment.NewLine;
					}
				}
				else
				{
					if (null != str)
					{
						sMess += str + Environment.NewLine;
					}
				}
			}

			//スレッド名をつける
			sMess += string.Format("(Thread Id:{0} / {1})\r\n", Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.Name);

            // 閾値の取得
            if (-1 == overValue)
            {
                // -1 marks a threshold that has not been read yet. Each threshold is read from
                // BesUtil once and kept in its static field for later calls. A value that is still
                // -1 after reading, such as under -1 with a positive over value, is read again on
                // the next call.
                overValue = BesUtil.GetLogOverValue();
            }
            if (-1 == underValue)
            {
                underValue = BesUtil.GetLogUnderValue();
            }
            // Any pair where under is not below over is replaced by 10000 and 5000; examples are
            // over 3000 with under 5000, or both -1. The replacement values are no longer -1, so
            // BesUtil is not consulted again.
            if (underValue >= overValue)
            {
                // 値が異常な場合はデフォルト値を使用する
                overValue = 10000;
                underValue = 5000;
            }
            // イベントログ出力
            ICVEventLog.OutputEventLog(category, type, id, sMess + "(CPU Ave:" + BesOutsideInfo.AverageProcessVal + ")", overValue, underValue);

		}

		/// <summary>
		/// WCAM登録操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="machinename">マシン名。</param>
		public static void OutputRegisterWearableCamera(long userID, string machinename)
		{
			// Registration is always recorded as successful with no error ID. Only the machine
			// name is filled in.
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + userID.ToString(), OperationKind.OpeKindGenereMachineWearableCamRegist, null
				, machinename, null, null, null, true, null);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// WCAM変更操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="type">WCAM情報の変更であれば、'WCAM情報'、ファームウェア情報の変更であれば、'ファームウェア情報'、
		///  アドオンの場合は、'アドオン情報'。</param>。
		/// <param name="machinename">マシン名。</param>
		/// <param name="oldValue">変更前のデータ。</param>
		/// <param name="newValue">変更後のデータ。</param>
		public static void OutputUpdateWearableCamera(long userID, WCAMUpdate type, string machinename, string oldValue, string newValue)
		{
			// The WCAMUpdate value is logged as its integer in the fifth slot. The old and new
			// values fill the sixth and seventh slots, and success is always true.
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + userID.ToString(), OperationKind.OpeKindGenereMachineWearableCamUpdate, null,
				machinename, ((int)type).ToString(), oldValue, newValue, true, null);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// WCAM削除操作ログ情報を出力する。
		/// </summary>
		/// <param name="userID">処理指示操作を行ったユーザーのID。</param>
		/// <param name="machinename">マシン名。</param>
		public static void OutputDeleteWearableCamera(long userID, string machinename)
		{
			// Deletion uses the same slot layout as registration and is also recorded as always
			// successful.
			ICVLoggingForBE operationLog = new ICVLoggingForBE("<USERID>" + userID.ToString(), OperationKind.OpeKindGenereMachineWearableCamDelete, null
				, machinename, null, null, null, true, null);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 検証対象のコンテンツ削除操作ログ情報を出力する。
		/// </summary>
		/// <param name="userName">ユーザーID。</param>
		/// <param name="entityID">検証対象のコンテンツのID。</param>
		/// <param name="file">検査対象のコンテンツファイル&lt;ファイル単位でファイル名称を指定して出力。
		/// 処理対象ファイルがn個の場合はこの引数に指定するデータがn個指定となります。&gt;。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="ErrID">エラーID。成功時はnullを代入する。</param>
		public static void OutputDeleteWearableContents(string userName, int entityID, string file, bool success, int? ErrID)
		{
			// Unlike the other records here, this passes DateTime.Now as a tenth argument, so the
			// record receives the local time of this call explicitly.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userName, OperationKind.OpeKindGenereContentsRegistDel, entityID
																, file, null, null, null, success, ErrID, DateTime.Now);

			operationLog.OutputUserLog();
		}

		/// <summary>
		///BWC切替・ファームウェア更新結果操作ログ情報を出力する。
		/// </summary>
		/// <param name="userName">ユーザーID。</param>
		/// <param name="target">処理対象のBWC。</param>
		/// <param name="type">変更種別。</param>
		/// <param name="parA">変更前パラメータ（BWC切替はシリアルNo、FW変更は実施前、FWアップロードはアップロード先）。</param>
		/// <param name="parB">変更後パラメータ（BWC切替はシリアルNo、FW変更は実施後）。</param>
		/// <param name="success">処理が成功したか否か。</param>
		/// <param name="ErrID">エラーID。成功時はnullを代入する。</param>
		public static void OutputBWCShiftChange(string userName, string target, string type, string parA, string parB, bool success, int? ErrID)
		{
			// The target BWC goes in the fourth slot and the change type in the fifth. The before
			// and after values fill the sixth and seventh slots, with their meaning depending on
			// the change type.
			ICVLoggingForBE operationLog = new ICVLoggingForBE(userName, OperationKind.OpeKindGenereUsersBWCChange, null
																, target, type, parA, parB, success, ErrID);

			operationLog.OutputUserLog();
		}

		/// <summary>
		/// 出力するか
		/// </summary>
		protected static bool output = true;

        /// <summary>
        /// イベントログ出力の閾値
        /// </summary>
        private static int overValue = -1;
        /// <summary>
        /// Both thresholds start at -1, meaning not yet loaded. WriteEventLogEntry fills them on
        /// first use and may overwrite them with 10000 and 5000. Being static, they are shared by
        /// every caller in the process.
        /// </summary>
        private static int underValue = -1;
	}
}
