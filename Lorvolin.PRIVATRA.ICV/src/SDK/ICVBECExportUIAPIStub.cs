/*
 * Turns each IICVBECExportUIAPI call into a message sent through the ICVAPISender base, without
 * doing any UI work in this class. Every method follows the same path. It writes a trace entry and
 * gets its own MethodInfo from a private delegate with a matching signature. It then packs its
 * parameters into an object array in declaration order, builds an ICVAPIMessage with the inherited
 * CreateMessageData, and passes that to the inherited SMsg. All seventeen members are marked
 * ICVAPI with the numbers 0 to 16 and MsgSyncType.ASYNC, return void and ignore what SMsg gives
 * back. The class has no fields of its own; the processId goes straight to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// ICVBECExportUIAPIのスタブ。
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
    public class ICVBECExportUIAPIStub : ICVAPISender, IICVBECExportUIAPI
    {
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="processId">プロセスID</param>
        public ICVBECExportUIAPIStub(string processId) : base(processId)
        {
        }

		#region IICVBECExportUIAPI メンバ

		/// <summary>
		///   出力コレクションの変更を通知する。
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ログインユーザが注目している出力コレクション CollectionChangeData.targetType=8 に対して、
		///     ログインユーザ以外のユーザが内容を変更(コレクションに対するコンテンツの登録/削除、および、コレクションやコレクション情報の更新)した時に呼ばれます
		///   </para>
		/// </remarks>
		///
		/// <param name="contentsIdList">コレクションにコンテンツを登録または、削除したコンテンツのIDのリスト</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(0, MsgSyncType.ASYNC)]
        public void ExportChange(List<string> contentsIdList)
        {
			// Logs a trace entry with an empty message on entry, before the message is built, so
			// the call is recorded even if building or sending it fails later.
			ICVApplication.AppLogger.Trace("");
            // Binding a delegate to this same method and reading its Method property returns this
            // method's own MethodInfo, which carries the ICVAPI(0, ASYNC) attribute declared
            // above. The delegate has to match the method's signature, so changing the parameter
            // list without changing ExportChangeDelegate as well stops the build.
            MethodInfo methodInfo = new ExportChangeDelegate(this.ExportChange).Method;
			// The list goes into the array as the caller passed it: an empty list stays empty and
			// a null list becomes a null element, because nothing here checks it.
			Object[] args = new Object[]
			 {
			  contentsIdList,
			 };
			// CreateMessageData receives the argument values and the MethodInfo of the member they
			// belong to, so the two must describe the same call.
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // The value SMsg returns is not used here, which fits the void return and the ASYNC
            // setting in the attribute.
            this.SMsg(msg);
        }

		/// <summary>
		///   出力アップロード対象リストのファイルアップロード処理進捗通知(進捗バー１のMax値を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     アップロードファイル名ラベル、全体の進捗バー１のアップロードのMax値を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="max">進捗バーのMax値</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(1, MsgSyncType.ASYNC)]
        public void ExportList_ProgressStart(Int32 max)
        {
			ICVApplication.AppLogger.Trace("");
            // ExportList_ProgressStartDelegate has a single Int32 parameter, like this method; two
            // other private delegates share that shape, so it is the bound method, not the
            // delegate's shape, that picks the MethodInfo.
            MethodInfo methodInfo = new ExportList_ProgressStartDelegate(this.ExportList_ProgressStart).Method;
			// The Int32 is boxed into the object array. Nothing here links max to the later value
			// messages. For example, a max of 10 followed by
			// ExportList_ProgressStatus_PrgBar1Value(11) sends both numbers exactly as given.
			Object[] args = new Object[]
			 {
			  max,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力アップロード対象リストのファイルアップロード処理進捗通知(アップロードステータスを通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     アップロードファイル名ラベルをクリアし、カウントを+1する。
		///   </para>
		/// </remarks>
		///
		/// <param name="listItem">出力登録待ち情報</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(2, MsgSyncType.ASYNC)]
        public void ExportList_ProgressStatus(ExportListItem listItem)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportList_ProgressStatusDelegate(this.ExportList_ProgressStatus).Method;
			// No field of listItem is read or checked here, and a null item is sent as a null
			// element.
			Object[] args = new Object[]
			 {
			  listItem,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // Like every member of this class, the send happens on the caller's thread, with no
            // locking or queuing in this class.
            this.SMsg(msg);
        }

		/// <summary>
		///   出力アップロード対象リストのファイルアップロード処理進捗通知(進捗バー１を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     アップロードファイル名ラベル、全体の進捗バー１のアップロードの状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="value">進捗バーのValue値</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(3, MsgSyncType.ASYNC)]
        public void ExportList_ProgressStatus_PrgBar1Value(Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            // This body matches ExportList_ProgressStatus_PrgBar2Value except for the delegate.
            // The MethodInfo, and with it ICVAPI number 3 rather than 4, is the only input to
            // CreateMessageData that differs between the two value updates.
            MethodInfo methodInfo = new ExportList_ProgressStatus_PrgBar1ValueDelegate(this.ExportList_ProgressStatus_PrgBar1Value).Method;
			// The value is not clamped to the max sent earlier; a negative number goes out
			// unchanged.
			Object[] args = new Object[]
			 {
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力アップロード対象リストのファイルアップロード処理進捗通知(進捗バー２を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     アップロードファイル名ラベル、進捗バー２のアップロードの状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="value">進捗バーのValue値</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(4, MsgSyncType.ASYNC)]
        public void ExportList_ProgressStatus_PrgBar2Value(Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds the PrgBar2 member, so the MethodInfo carries ICVAPI number 4 for the
            // second bar.
            MethodInfo methodInfo = new ExportList_ProgressStatus_PrgBar2ValueDelegate(this.ExportList_ProgressStatus_PrgBar2Value).Method;
			Object[] args = new Object[]
			 {
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力アップロード対象リストのファイルアップロード処理の完了通知
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     出力アップロード対象リストに対する、ファイルアップロード処理(list)終了時に呼ばれる
		///   </para>
		/// </remarks>
		///
		/// <param name="result">true...正常 false...異常</param>
		/// <param name="status">処理全体のステータス 処理結果のポップアップ表示はExportListOutputResultメソッドで行いますが、画面移動できるなどの判定等に使用してください。</param>
		/// <param name="showErrorInfo">エラーコード / エラー用のMessageBoxに必要な情報のセットデータ</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(5, MsgSyncType.ASYNC)]
        public void ExportList_Result(Boolean result, ExportListStatus status, ShowErrorInfo showErrorInfo)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportList_ResultDelegate(this.ExportList_Result).Method;
			// The three values follow the parameter list: index 0 is result, 1 is status and 2 is
			// showErrorInfo, so each position lines up with the parameter at the same position in
			// methodInfo.
			Object[] args = new Object[]
			 {
			  result,
			  status,
			  showErrorInfo,
			 };
			// Result, status and error data go out in one message, so they are never sent apart.
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(進捗バー１と進捗バー２のMax値を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名ラベル、全体の進捗バー１とファイル名の進捗バー２のアップロードのMax値を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="prg1max">進捗バー１のMax値</param>
		/// <param name="prg2max">進捗バー２のMax値</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(6, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStart(Int32 prg1max, Int32 prg2max)
        {
			ICVApplication.AppLogger.Trace("");
            // This method carries ICVAPI number 6, separate from ExportList_ProgressStart (1),
            // even though both open a progress phase.
            MethodInfo methodInfo = new ExportOutput_ProgressStartDelegate(this.ExportOutput_ProgressStart).Method;
			// Both maxima travel in one message, whereas ExportList_ProgressStart carries one. For
			// example, prg1max 3 and prg2max 100 become the array [3, 100].
			Object[] args = new Object[]
			 {
			  prg1max,
			  prg2max,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(ファイル生成ステータスを通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名ラベルをクリアし、カウントを+1する。
		///   </para>
		/// </remarks>
		///
		/// <param name="listItem">出力登録待ち情報</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(7, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus(ExportListItem listItem)
        {
			ICVApplication.AppLogger.Trace("");
            // This takes the same ExportListItem type as ExportList_ProgressStatus but binds a
            // different member, so the MethodInfo and its ICVAPI number 7 separate the two.
            MethodInfo methodInfo = new ExportOutput_ProgressStatusDelegate(this.ExportOutput_ProgressStatus).Method;
			Object[] args = new Object[]
			 {
			  listItem,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(進捗バー１のMin、Max、Valueを通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     全体の進捗バー１のアップロードの最初値(min)、最後値(max)、状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="min">最初値</param>
		/// <param name="max">最後値</param>
		/// <param name="value">状態</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(8, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus_PrgBar1ValueMinMax(Int32 min, Int32 max, Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportOutput_ProgressStatus_PrgBar1ValueMinMaxDelegate(this.ExportOutput_ProgressStatus_PrgBar1ValueMinMax).Method;
			// The three Int32 values are sent as they are, with no check that min ≤ value ≤ max.
			// For example, min 0, max 5 and value 7 go out as [0, 5, 7].
			Object[] args = new Object[]
			 {
			  min,
			  max,
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(進捗バー１を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名ラベル、全体の進捗バー１のアップロードの状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="value">状態</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(9, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus_PrgBar1Value(Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            // This member takes only a value for bar 1, unlike the MinMax member above, which also
            // resends the bounds.
            MethodInfo methodInfo = new ExportOutput_ProgressStatus_PrgBar1ValueDelegate(this.ExportOutput_ProgressStatus_PrgBar1Value).Method;
			Object[] args = new Object[]
			 {
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(進捗バー２のMin、Max、Valuを通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名の進捗バー２のアップロードの最初値(min)、最後値(max)、状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="min">最初値</param>
		/// <param name="max">最後値</param>
		/// <param name="value">状態</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(10, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus_PrgBar2ValueMinMax(Int32 min, Int32 max, Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            // This mirrors the bar 1 MinMax member but binds ICVAPI number 10 for bar 2; the
            // argument order min, max, value is the same.
            MethodInfo methodInfo = new ExportOutput_ProgressStatus_PrgBar2ValueMinMaxDelegate(this.ExportOutput_ProgressStatus_PrgBar2ValueMinMax).Method;
			Object[] args = new Object[]
			 {
			  min,
			  max,
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通知(進捗バー２を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名ラベル、ファイル名の進捗バー２のアップロードの状態(value)を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="value">状態</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(11, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus_PrgBar2Value(Int32 value)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportOutput_ProgressStatus_PrgBar2ValueDelegate(this.ExportOutput_ProgressStatus_PrgBar2Value).Method;
			// The last bar 2 value member, ICVAPI number 11; its single argument is handled like
			// the other value updates.
			Object[] args = new Object[]
			 {
			  value,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理進捗通指(1件あたりの処理時間を通知)
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ファイル名の進捗バー２横に1件あたりの処理時間を通知する。
		///   </para>
		/// </remarks>
		///
		/// <param name="allTime">1件あたりの処理時間</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(12, MsgSyncType.ASYNC)]
        public void ExportOutput_ProgressStatus_AllTime(String allTime)
        {
			ICVApplication.AppLogger.Trace("");
            // ExportOutput_ProgressStatus_AllTimeDelegate takes a String, so the time reaches this
            // method already formatted as text.
            MethodInfo methodInfo = new ExportOutput_ProgressStatus_AllTimeDelegate(this.ExportOutput_ProgressStatus_AllTime).Method;
			// The string is not parsed or formatted here; null or an empty string is sent as it
			// is.
			Object[] args = new Object[]
			 {
			  allTime,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストのファイル生成処理の完了通知
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     出力ファイル生成対象リストに対する、ファイル生成処理終了時に呼ばれる
		///   </para>
		/// </remarks>
		///
		/// <param name="result">true...正常 false...異常</param>
		/// <param name="showErrorInfo">エラーコード / エラー用のMessageBoxに必要な情報のセットデータ</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(13, MsgSyncType.ASYNC)]
        public void ExportOutput_Result(Boolean result, ShowErrorInfo showErrorInfo)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportOutput_ResultDelegate(this.ExportOutput_Result).Method;
			// Unlike ExportList_Result there is no status argument: index 0 is result and index 1
			// is showErrorInfo.
			Object[] args = new Object[]
			 {
			  result,
			  showErrorInfo,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   出力ファイル生成対象リストの適合依頼の完了通知
		/// </summary>
		///
		/// <param name="filepath">ファイルパス</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(14, MsgSyncType.ASYNC)]
        public void ExportOutput_ConformRequest(String filepath)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportOutput_ConformRequestDelegate(this.ExportOutput_ConformRequest).Method;
			// The path is sent as plain text; this method does not check that the file exists.
			Object[] args = new Object[]
			 {
			  filepath,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   呼び出し元画面へコメントを表示する
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///   EmailExportUI/MailInfo画面表示機能 : ICVCOOP_037
		///     呼び出し元画面へコメントを表示する
		///   </para>
		/// </remarks>
		/// 	
		/// <param name="msg">コメントメッセージ</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(15, MsgSyncType.ASYNC)]
        public void ExportComment(String msg)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ExportCommentDelegate(this.ExportComment).Method;
			// The parameter is named msg, so it goes into the array under that name.
			Object[] args = new Object[]
			 {
			  msg,
			 };
			// The local is called msg2 because C# does not allow a local with the same name as the
			// parameter msg in the same scope.
			ICVAPIMessage msg2 = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg2);
        }

		/// <summary>
		///   エラーステータスの表示
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     エラーステータスの表示を行います。
		///   </para>
		/// </remarks>
		///
		/// <param name="resinfo">エラー情報</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(16, MsgSyncType.ASYNC)]
        public void ErrorMessage(ShowErrorInfo resinfo)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ErrorMessageDelegate(this.ErrorMessage).Method;
			// ShowErrorInfo is passed as the only argument; a null resinfo is sent as a null
			// element.
			Object[] args = new Object[]
			 {
			  resinfo,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // This is the last forwarded member; like the others it sends one message per call and
            // returns once SMsg returns.
            this.SMsg(msg);
        }

		#endregion
        /// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ErrorMessageDelegate(ShowErrorInfo resinfo);
        /// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportChangeDelegate(List<string> contentsIdList);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportCommentDelegate(string msg);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportList_ProgressStartDelegate(Int32 max);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportList_ProgressStatusDelegate(ExportListItem listItem);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportList_ProgressStatus_PrgBar1ValueDelegate(Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportList_ProgressStatus_PrgBar2ValueDelegate(Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportList_ResultDelegate(Boolean result, ExportListStatus status, ShowErrorInfo showErrorInfo);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ConformRequestDelegate(String filepath);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStartDelegate(Int32 prg1max, Int32 prg2max);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatusDelegate(ExportListItem listItem);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatus_AllTimeDelegate(String allTime);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatus_PrgBar1ValueDelegate(Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatus_PrgBar1ValueMinMaxDelegate(Int32 min, Int32 max, Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatus_PrgBar2ValueDelegate(Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ProgressStatus_PrgBar2ValueMinMaxDelegate(Int32 min, Int32 max, Int32 value);
		/// <summary>
		/// ICVBECExportUIAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ExportOutput_ResultDelegate(Boolean result, ShowErrorInfo showErrorInfo);
    }
}
