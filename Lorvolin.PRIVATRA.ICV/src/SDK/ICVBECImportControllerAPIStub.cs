/*
 * Forwards each IICVBECImportControllerAPI call as a message through the ICVAPISender base, so the
 * import work runs on whatever receives the message, not in this class. Each method writes a trace
 * entry and gets its own MethodInfo through a private delegate with the same signature. It then
 * packs its parameters in declaration order, or an empty array when there are none, builds an
 * ICVAPIMessage with CreateMessageData and sends it with SMsg. Of the sixteen members, numbered 0
 * to 15 in their ICVAPI attributes, four are marked MSYNC and the rest ASYNC. ScreenChange and
 * IsExistBWCImportPermission convert SMsg's ApiReturn into a ShowErrorInfo; every other member
 * ignores what SMsg returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.BEC;
using Lorvolin.PRIVATRA.ICV.APFW.Util;

namespace Lorvolin.PRIVATRA.ICV.SDK
{
	/// <summary>
	/// ICVBECImportControllerAPIのスタブ。
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=false,Feature="-rename")]
    public class ICVBECImportControllerAPIStub : ICVAPISender, IICVBECImportControllerAPI
    {
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="processId">プロセスID</param>
		public ICVBECImportControllerAPIStub(string processId) : base(processId)
        {
        }

		#region IICVBECImportControllerAPI メンバ

		/// <summary>
		///   ListPage表示登録処理要求
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     Import取込処理要求 :  (CU018)
		/// 　   ListPage表示登録処理要求
		/// 　　　　　表示はListPagesの自プロセスで行うの為、このインターフェースで表示を開始する事を通知する
		/// 　　　　　呼ばれ方は Import()　と同じであるが　表示の為の要求であることを認知してほしいので注意
		/// 
		/// 　　　　　Import():＝Import_Regist():登録処理要求と更新警告表示：と結果表示処理　（外部インターフェースでの一連の動作）
		///   </para>
		/// </remarks>
		///
		/// <param name="key">キー</param>
		/// <param name="selectpath">選択したフォルダ</param>
		/// <param name="FirstShow">TOPにいた場合は、WEBclasifyの初回画面表示を許可する：TOP以外から表示は、初回の表示をしない</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(0, MsgSyncType.ASYNC)]
        public void ImportList(String key, String selectpath, Boolean FirstShow)
        {
			ICVApplication.AppLogger.Trace("");
            // The delegate returns void and takes String, String, Boolean in this order; if this
            // method's signature changes and ImportListDelegate does not, the method group
            // conversion stops compiling.
            MethodInfo methodInfo = new ImportListDelegate(this.ImportList).Method;
			// key, selectpath and FirstShow are placed at positions 0, 1 and 2 to match the
			// parameter list; the Boolean is boxed and the strings are not checked for null or
			// empty.
			Object[] args = new Object[]
			 {
			  key,
			  selectpath,
			  FirstShow,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // This is sent as ICVAPI number 0, ASYNC, so the caller gets no result back from this
            // method.
            this.SMsg(msg);
        }

		/// <summary>
		///   取込処理要求
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     Import取込処理要求 :  (CU018)
		/// 　 登録処理要求と更新警告表示：と結果表示処理　（外部インターフェースでの一連の動作）
		/// 　　　　　Import()：＝Import_Regist():登録処理要求と更新警告表示：と結果表示処理　（外部インターフェースでの一連の動作）
		///   </para>
		/// </remarks>
		///
		/// <param name="key">キー</param>
		/// <param name="importlist">取込対象リスト</param>
		/// <param name="boClassifyCheckEnabled">分類チェック有効フラグ</param>
		/// <param name="boExecFirmwareUpdate">ウェブカメラファームウェア更新実行フラグ</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(1, MsgSyncType.ASYNC)]
        public void ImportRegist(String key, List<ListItem> importlist, Boolean boClassifyCheckEnabled, Boolean boExecFirmwareUpdate)
        {
			ICVApplication.AppLogger.Trace("");
            // ImportRegistDelegate keeps the four-parameter shape, including both Boolean flags;
            // adding a flag here means adding it there too.
            MethodInfo methodInfo = new ImportRegistDelegate(this.ImportRegist).Method;
			// The four values follow the parameter order, key, importlist, boClassifyCheckEnabled,
			// boExecFirmwareUpdate, giving an array of length 4. The list is passed as the caller
			// gave it, empty or null included.
			Object[] args = new Object[]
			 {
			  key,
			  importlist,
			  boClassifyCheckEnabled,
			  boExecFirmwareUpdate,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   メタ情報の入力結果
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     Import取込処理要求 :  (CU018)
		/// 　 メタ情報入力結果を受け取る
		/// 　　　　　メタ情報入力ダイアログを表示し、入力されたメタ情報を取得して登録処理に渡す
		///   </para>
		/// </remarks>
		///
		/// <param name="key">キー</param>
		/// <param name="isOk">入力確定フラグ</param>
		/// <param name="metaInputData">入力されたメタ情報</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(2, MsgSyncType.ASYNC)]
        public void ImportRegist_MetaInputResult(String key, Boolean isOk, Import_MetaInputData metaInputData)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds ICVAPI number 2; its MetaInputResult delegate matches the key, isOk and
            // metaInputData parameters one for one.
            MethodInfo methodInfo = new ImportRegist_MetaInputResultDelegate(this.ImportRegist_MetaInputResult).Method;
			// isOk goes along with metaInputData at index 2; this method does not clear
			// metaInputData when isOk is false, so both values are sent together as they are.
			Object[] args = new Object[]
			 {
			  key,
			  isOk,
			  metaInputData,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   取込処理キャンセル 
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     ICVBECImportController取込処理要求 :  (CU018)
		///     内部的に保持している処理のインスタンスのキャンセルメソッド
		///   </para>
		/// </remarks>
		///
		/// <param name="key">キー</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(3, MsgSyncType.ASYNC)]
        public void ImportCancel(String key)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds ICVAPI number 3 for the cancel request; key is its only parameter.
            MethodInfo methodInfo = new ImportCancelDelegate(this.ImportCancel).Method;
			Object[] args = new Object[]
			 {
			  key,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // The cancel request is sent ASYNC and nothing is returned, so the caller cannot tell
            // here whether the cancel took effect.
            this.SMsg(msg);
        }

		/// <summary>
		///   ICVBECImportControllerのメソッドスタートを変更画面に通知する。
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(4, MsgSyncType.ASYNC)]
        public void ImportShowStart()
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ImportShowStartDelegate(this.ImportShowStart).Method;
			// A parameterless member still sends an array, only an empty one, so the argument
			// count of zero matches the MethodInfo.
			Object[] args = new Object[0];
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   登録画面ファイル表示画面への自動切り替え
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     登録画面 :  (CU018)
		///     登録画面から、ファイル表示画面に自動で切り替える
		///   </para>
		/// </remarks>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(5, MsgSyncType.MSYNC)]
        public ShowErrorInfo ScreenChange()
        {
			ICVApplication.AppLogger.Trace("");
            // ScreenChangeDelegate is declared to return ShowErrorInfo, so methodInfo.ReturnType
            // used below is ShowErrorInfo.
            MethodInfo methodInfo = new ScreenChangeDelegate(this.ScreenChange).Method;
			Object[] args = new Object[0];
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // Unlike the ASYNC members, this one reads ApiReturn from SMsg's result. It converts
            // it with DataContractUtil.toObject to methodInfo.ReturnType and casts the result to
            // ShowErrorInfo; a null converts to null through the cast, while any other type throws
            // InvalidCastException.
            return (ShowErrorInfo)DataContractUtil.toObject(this.SMsg(msg).ApiReturn, methodInfo.ReturnType);
        }

		/// <summary>
		///   相対コンテンツ表示要求
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     相対コンテンツ表示要求(新規起動要求) :  (CU018)
		///     新規起動要求クラスのAV変更画面呼び出しメソッド
		///   </para>
		/// </remarks>
		///
		/// <param name="serial">コンテンツシリアル</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(6, MsgSyncType.ASYNC)]
        public void BWCAVViewerShow(String serial)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds ICVAPI number 6, with serial as its only String argument.
            MethodInfo methodInfo = new BWCAVViewerShowDelegate(this.BWCAVViewerShow).Method;
			// serial is sent as given, with no format or null check here.
			Object[] args = new Object[]
			 {
			  serial,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   ビューワ終了
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     相対コンテンツ表示要求(新規起動要求) :  (CU018)
		///     ビューワ終了を通知する
		///   </para>
		/// </remarks>
		///
		/// <param name="serial">コンテンツシリアル</param>
		/// <param name="exitCode">ビューワから返されたエラーコード</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(7, MsgSyncType.ASYNC)]
        public void BWCAVViewerExit(String serial, Int32 exitCode)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new BWCAVViewerExitDelegate(this.BWCAVViewerExit).Method;
			// exitCode is boxed next to serial at index 1. Any Int32, including 0 or a negative
			// value, is forwarded without being read.
			Object[] args = new Object[]
			 {
			  serial,
			  exitCode,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   ビューワ終了時ログ出力依頼
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     Broadweb画面ログ出力 : ICVCOOP_019
		///     ビューワ終了時ログ出力依頼(ICVBroadwebConnector→AccessLog→PMSWebAccess)
		/// </para>
		/// </remarks>
		///
		/// <param name="logInfo">ログ出力情報クラス</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(8, MsgSyncType.ASYNC)]
        public void BWCAVViewerOutputUserLogging(AVVDef.BWCLogInfo logInfo)
        {
			ICVApplication.AppLogger.Trace("");
            // The parameter type AVVDef.BWCLogInfo has to match in
            // BWCAVViewerOutputUserLoggingDelegate for the conversion to compile.
            MethodInfo methodInfo = new BWCAVViewerOutputUserLoggingDelegate(this.BWCAVViewerOutputUserLogging).Method;
			Object[] args = new Object[]
			 {
			  logInfo,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // The log request is sent ASYNC, and its result is not read here.
            this.SMsg(msg);
        }

		/// <summary>
		///   ListpageのためBWCからImportControllerに処理が行われる事が伝えられるもの
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     動作はImportListProgressStart()
		/// 　　</para>
		/// </remarks>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(9, MsgSyncType.ASYNC)]
        public void ImportListProgressStart()
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ImportListProgressStartDelegate(this.ImportListProgressStart).Method;
			// This member has no parameters either, so it sends an empty array like
			// ImportShowStart.
			Object[] args = new Object[0];
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   Import処理を実行するユーザをセットする
		/// </summary>
		///
		/// <param name="userId">ログインユーザID</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(10, MsgSyncType.MSYNC)]
        public void SetImportUserId(String userId)
        {
			ICVApplication.AppLogger.Trace("");
            // SetImportUserIdDelegate matches this method's single String parameter, and the bound
            // member carries ICVAPI number 10, MSYNC.
            MethodInfo methodInfo = new SetImportUserIdDelegate(this.SetImportUserId).Method;
			Object[] args = new Object[]
			 {
			  userId,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // The member is MSYNC yet returns void, so SMsg's result is dropped; the attribute
            // setting is the only difference in this body from the ASYNC members.
            this.SMsg(msg);
        }

		/// <summary>
		///   Bwc取込権限の存在判定
		/// </summary>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(11, MsgSyncType.MSYNC)]
        public ShowErrorInfo IsExistBWCImportPermission()
        {
			ICVApplication.AppLogger.Trace("");
            // ICVAPI number 11, MSYNC, has no arguments, so the array below is empty.
            MethodInfo methodInfo = new IsExistBWCImportPermissionDelegate(this.IsExistBWCImportPermission).Method;
			Object[] args = new Object[0];
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // This follows the same return path as ScreenChange: ApiReturn is converted to
            // methodInfo.ReturnType, which is ShowErrorInfo, and cast.
            return (ShowErrorInfo)DataContractUtil.toObject(this.SMsg(msg).ApiReturn, methodInfo.ReturnType);
        }

		/// <summary>
		///   BWC取り込み処理終了時にインスタンスを破棄するメソッド
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     BWC取り込み処理終了時にインスタンスを破棄するメソッド
		///     ImportControllerで登録処理が実行中のときは破棄しない
		///   </para>
		/// </remarks>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(12, MsgSyncType.MSYNC)]
        public void ReleaseInstance()
        {
			ICVApplication.AppLogger.Trace("");
            // ReleaseInstanceDelegate takes no parameters and returns void, matching this method.
            MethodInfo methodInfo = new ReleaseInstanceDelegate(this.ReleaseInstance).Method;
			Object[] args = new Object[0];
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            // The member is MSYNC, but nothing is read from SMsg's result and no value is
            // returned.
            this.SMsg(msg);
        }

		/// <summary>
		///   取込処理実行要求
		/// </summary>
		///
		/// <param name="key">キー</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(13, MsgSyncType.ASYNC)]
        public void ImportStart(String key)
        {
			ICVApplication.AppLogger.Trace("");
            MethodInfo methodInfo = new ImportStartDelegate(this.ImportStart).Method;
			// key is the only argument and is sent without validation; null becomes a null
			// element.
			Object[] args = new Object[]
			 {
			  key,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   ファームウェア更新確認問い合わせの結果
		/// </summary>
		///
		/// <remarks>
		///   <para>
		///     Import取込処理要求 :  (CU018) 
		/// 　　　　ファームウェア更新確認問い合わせ結果を受け渡す
		/// 　　　　ファームウェア更新確認問い合わせダイアログを表示し、問い合わせ結果を取込処理へ返す
		///   </para>
		/// </remarks>
		///
		/// <param name="key">キー</param>
		/// <param name="result">問い合わせ結果</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(14, MsgSyncType.ASYNC)]
        public void BWCFirmwareUdateConfirmResult(String key, BWCFirmwareUpdateConfirmYesNoResult result)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds ICVAPI number 14; the delegate's second parameter has the type
            // BWCFirmwareUpdateConfirmYesNoResult, the same as this method's.
            MethodInfo methodInfo = new BWCFirmwareUdateConfirmResultDelegate(this.BWCFirmwareUdateConfirmResult).Method;
			// key goes at index 0 and result at index 1; result is boxed as given, so this method
			// does not check whether it holds a defined value.
			Object[] args = new Object[]
			 {
			  key,
			  result,
			 };
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		/// <summary>
		///   ウェブカメラ ファームウェア更新直接実行チェックボックスチェック時のイベントハンドラー
		/// </summary>
		///
		/// <param name="key">キー</param>
		/// <param name="isChecked">チェック状態</param>
		[Obfuscation(Exclude = false, Feature = "-rename")]
		[ICVAPI(15, MsgSyncType.ASYNC)]
        public void BWCFirmwareUdateCheckBoxCheckedChanged(String key, Boolean isChecked)
        {
			ICVApplication.AppLogger.Trace("");
            // This binds ICVAPI number 15, the highest number in this class, with key and
            // isChecked as its parameters.
            MethodInfo methodInfo = new BWCFirmwareUdateCheckBoxCheckedChangedDelegate(this.BWCFirmwareUdateCheckBoxCheckedChanged).Method;
			Object[] args = new Object[]
			 {
			  key,
			  isChecked,
			 };
			// Each change of the check box state is sent as its own ASYNC message, and repeated
			// calls with the same isChecked value are not merged here.
			ICVAPIMessage msg = this.CreateMessageData(args, methodInfo);
            this.SMsg(msg);
        }

		#endregion
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void BWCAVViewerExitDelegate(String serial, Int32 exitCode);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void BWCAVViewerOutputUserLoggingDelegate(AVVDef.BWCLogInfo logInfo);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void BWCAVViewerShowDelegate(String serial);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void BWCFirmwareUdateCheckBoxCheckedChangedDelegate(String key, Boolean isChecked);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void BWCFirmwareUdateConfirmResultDelegate(String key, BWCFirmwareUpdateConfirmYesNoResult result);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportCancelDelegate(String key);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportListDelegate(String key, String selectpath, Boolean FirstShow);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportListProgressStartDelegate();
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
		/// <param name="boExecFirmwareUpdate">ウェブカメラファームウェア更新実行フラグ</param>
        private delegate void ImportRegistDelegate(String key, List<ListItem> importlist, Boolean boClassifyCheckEnabled, Boolean boExecFirmwareUpdate);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportRegist_MetaInputResultDelegate(String key, Boolean isOk, Import_MetaInputData metaInputData);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportShowStartDelegate();
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ImportStartDelegate(String key);
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate ShowErrorInfo IsExistBWCImportPermissionDelegate();
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void ReleaseInstanceDelegate();
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate ShowErrorInfo ScreenChangeDelegate();
        /// <summary>
		/// ICVBECImportControllerAPIのスタブ用デリゲートです。
		/// </summary>
        private delegate void SetImportUserIdDelegate(String userId);
    }
}
