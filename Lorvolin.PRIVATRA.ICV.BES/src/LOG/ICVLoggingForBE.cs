using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Lorvolin.PRIVATRA.ICV.BES.Base;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using Lorvolin.PRIVATRA.ICV.COMMON;


namespace Lorvolin.PRIVATRA.ICV.BES.LOG
{
	/// <summary>
	/// BE用のログ出力クラス
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = false, Feature = "-constants")]   // 定数の難読化は無しにする
	public class ICVLoggingForBE : ICVLogging
	{
		/// <summary>
		/// サーバーフラグ
		/// </summary>
		protected static bool server = false;

		/// <summary>
		///　サーバーのユーザーID
		/// </summary>
		private static UInt64 serverUserID = 0;

		/// <summary>
		/// ログ登録スレッド
		/// </summary>
		protected static Thread regThread = null;

		/// <summary>
		/// ログ登録スレッド開始フラグ
		/// </summary>
		protected static bool start = false;

		/// <summary>
		/// ログデータリスト
		/// </summary>
		protected static List<LogSet> logList = new List<LogSet>();

		/// <summary>
		/// ログ登録スレッドのイベント
		/// </summary>
		protected static ManualResetEvent logEvent = null;

		/// <summary>
		/// サーバーフラグ
		/// </summary>
		public static bool Server
		{
			get
			{
				return ICVLoggingForBE.server;
			}
			set
			{
				ICVLoggingForBE.server = value;
			}
		}

		/// <summary>
		/// ログNo
		/// </summary>
		protected long logNo = 0;

		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public ICVLoggingForBE()
		{
			// エラーログ書き込み中止
			ICVLogging.errLogInfo.enableLog = false;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">ユーザー.スクリプト名</param>
		/// <param name="ope">操作種</param>
		/// <param name="entityID">セッションID</param>
		/// <param name="data">対象オブジェクト</param>
		/// <param name="type">対象オブジェクトのタイプ</param>
		/// <param name="parA">パラメータA</param>
		/// <param name="parB">パラメータB</param>
		/// <param name="success">false:失敗</param>
		/// <param name="errorID">エラーID</param>
		/// <param name="deleteDate">削除日</param>
		public ICVLoggingForBE(string name, OperationKind ope, int? entityID, string data,
			string type, string parA, string parB, bool success, int? errorID, DateTime? deleteDate)
			: base(name, ope, entityID, data, type, parA, parB, success, errorID, deleteDate)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">ユーザー.スクリプト名</param>
		/// <param name="ope">操作種</param>
		/// <param name="entityID">セッションID</param>
		/// <param name="data">対象オブジェクト</param>
		/// <param name="type">対象オブジェクトのタイプ</param>
		/// <param name="parA">パラメータA</param>
		/// <param name="parB">パラメータB</param>
		/// <param name="success">false:失敗</param>
		/// <param name="errorID">エラーID</param>
		public ICVLoggingForBE(string name, OperationKind ope, int? entityID, string data,
			string type, string parA, string parB, bool success, int? errorID)
			: base(name, ope, entityID, data, type, parA, parB, success, errorID)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="id">ユーザーID</param>
		/// <param name="parA">引数１</param>
		/// <param name="parB">引数２</param>
		public ICVLoggingForBE(UInt64 id, string parA, string parB)
			: base(id, parA, parB)
		 {
		 }

		 /// <summary>
		 /// ログ出力処理
		 /// </summary>
		 /// <param name="logNo">ログNo</param>
		 /// <returns>処理の成功、失敗</returns>
		 public bool OutputUserLog(out long logNo)
		 {
			 //処理開始
			 logNo = 0;
			 //出力
			 if (OutputUserLog())
			 {
				 // logNo is the number that OutputDB stored, and it is passed to the caller only
				 // when the output succeeds; otherwise the caller gets 0.
				 logNo = this.logNo;
				 return true;
			 }

			 return false;
		 }

		/// <summary>
		/// ログ出力モジュールの初期化処理(サーバー専用)
		/// </summary>
		public static void Init()
		{
			// A second Init while started returns without starting another thread; start is set
			// before the thread runs because RegisterLog loops only while it is true.
			if (ICVLoggingForBE.start)
			{ //既に開始済み！
				return;
			}
			ICVLoggingForBE.start = true;

			//ログ登録スレッド
			if (ICVLoggingForBE.server)
			{
                // The event starts signalled, so the first pass of RegisterLog checks the list
                // without waiting.
                ICVLoggingForBE.logEvent = new ManualResetEvent(true);
				ICVLoggingForBE.regThread = new Thread(ICVLoggingForBE.RegisterLog);
				ICVLoggingForBE.regThread.Name = "Register Log Thread (LoggingForBE)";
				ICVLoggingForBE.regThread.Start();
			}
			return;
		}

		/// <summary>
		/// ログ出力モジュールの終了処理(サーバー専用)
		/// </summary>
		public static void Uninit()
		{
			// Uninit before Init, or called twice, returns here; logEvent is used only when the
			// server flag is set, which is also the case in which Init created it.
			if (!ICVLoggingForBE.start)
			{ //開始していない！
				return;
			}
			ICVLoggingForBE.start = false;

			//ログ登録スレッドの終了
			if (ICVLoggingForBE.server)
			{
				int i = 0;
				// The event is set only when it is not already signalled, so a thread parked in
				// WaitOne always wakes to see start cleared.
				if (!ICVLoggingForBE.logEvent.WaitOne(0))
				{ //シグナル
					ICVLoggingForBE.logEvent.Set();
				}
				if (ICVLoggingForBE.regThread != null)
				{
					// This waits up to about 10 × 100 ms for the thread to finish, and the event
					// is set again on each try in case the thread has reset it in the meantime.
					for (; !ICVLoggingForBE.regThread.Join(100) && i < 10; i++)
					{ //タイムアウトしたらスレッドをアボート
						ICVLoggingForBE.start = false;
						if (!ICVLoggingForBE.logEvent.WaitOne(0))
						{ //シグナル
							ICVLoggingForBE.logEvent.Set();
						}
					}

					// The thread is aborted only if it is still running after those tries; entries
					// still in logList stay in the list.
					if (regThread.IsAlive)
					{ //まだ生きてる！
						ICVLoggingForBE.regThread.Abort();
					}
					ICVLoggingForBE.regThread = null;
					ICVLoggingForBE.logEvent.Close();
					ICVLoggingForBE.logEvent = null;
				}
			}
			return;
		}

		/// <summary>
		/// エラーログ出力(サーバー用)
		/// </summary>
		/// <param name="id">ユーザーID</param>
		/// <param name="parA">引数１</param>
		/// <param name="parB">引数２</param>
		/// <returns>処理の成功、失敗</returns>
		public static bool OutputErrLogging(UInt64 id, string parA, string parB)
		{
			string[] operate = new string[]{
				"OutputErrLogging"
				};

			ICVLogging log = new ICVLogging(id, parA, parB);

			//エラーログ出力
			return log.OutputErrLog(operate);
		}

		/// <summary>
		/// エラーログ出力(サーバー用)
		/// </summary>
		/// <param name="parA">引数１</param>
		/// <returns>処理の成功、失敗</returns>
		public bool OutputErrLogging(string parA)
		{
			// The error log uses the ID set by SetUserID, which is zero until SetUserID is called.
			return OutputErrLogging(serverUserID, parA, string.Empty);
		}

		/// <summary>
		/// エラーログ出力(サーバー用)
		/// </summary>
		/// <param name="id">ユーザーID</param>
		/// <param name="parA">引数１</param>
		/// <param name="parB">引数２</param>
		/// <param name="ex">スタックトレース情報</param>
		/// <returns>処理の成功、失敗</returns>
		public static bool OutputErrLogging(UInt64 id, string parA, string parB,
			Exception ex)
		{
			ICVLogging log = new ICVLogging(id, parA, parB);

			//エラーログ出力
			return log.OutputExceptLog(ex);
		}

		/// <summary>
		/// 処理ログ出力(サーバー用)
		/// </summary>
		/// <param name="id">ユーザーID</param>
		/// <param name="parA">引数１</param>
		/// <param name="parB">引数２</param>
		/// <returns>処理の成功、失敗</returns>
		public static bool OutputProcLogging(UInt64 id, string parA, string parB)
		{
			string[] operate = new string[]{
				"OutputProcLogging",
				"OutputProcLog"
				};

			ICVLogging log = new ICVLogging(id, parA, parB);

			//処理ログ出力
			return log.OutputProcLog(operate);
		}

		/// <summary>
		/// 処理ログ出力(サーバー用)
		/// </summary>
		/// <param name="parA">引数１</param>
		/// <returns>処理の成功、失敗</returns>
		public bool OutputProcLogging(string parA)
		{
			return OutputProcLogging(serverUserID, parA, string.Empty);
		}

		/// <summary>
		/// サーバーのユーザーIDを設定する
		/// </summary>
		/// <param name="id">ユーザーID</param>
		public static void SetUserID(UInt64 id)
		{
			ICVLoggingForBE.serverUserID = id;
		}

		/// <summary>
		/// OutputDBをオーバーライドして、DB経由でデータを登録するようにする
		/// </summary>
		/// <returns>処理の成功、失敗</returns>
		protected override bool OutputDB()
		{
			ILogManager manager = null;

			//ログデータをセットする
			LogSet log = new LogSet();
			string userNum1 = "", userNum2 = "";
			ParseUserName(out userNum1, out userNum2);
			string parA = ParamA, parB = ParamB;

			// ParamA and ParamB are read here before the entry copies them; any limit of 4000
			// characters applies to the values stored in param1 and param2.
			if (!string.IsNullOrEmpty(ParamA) && ParamA.Length > 4000)
			{
				parA = ParamA.Remove(4000);
			}

			if (!string.IsNullOrEmpty(ParamB) && ParamB.Length > 4000)
			{
				parB = ParamB.Remove(4000);
			}

			try
			{
				log.entityID = entityID;
				log.eternal = false;
				log.kind = operate;
				log.operateUserNum1 = userNum1;
				log.operateUserNum2 = userNum2;
				log.param1 = parA;
				log.param2 = parB;
				log.sourceObject = ObjectData;
				log.type = Type;
				log.success = success;
				log.errorID = errorID;
				log.deleteSource = DeleteSource;

				// On the server the entry is only queued, so logNo stays as it was and
				// OutputUserLog(out) returns that value rather than a number from the database.
				if (server)
				{ //サーバーのときはためて吐く
					InputLog(log);
					log = null;
				}
				else
				{ //それ以外のときはDB
					//LogManagerをインスタンス
					manager = CreateBaseInstance.CreateLogManager(true);

					DBErrorInfo dbErr;
					manager.Add(log, out logNo, out dbErr);
				}
			}
			catch
			{
				// Any exception while building or storing the entry is swallowed and the method
				// still reports success, so callers never see a failure from this override.
				return true;
			}
			finally
			{
				//後始末
				if (manager != null)
				{
					manager.Dispose();
					manager = null;
				}
			}

			return true;
		}

		/// <summary>
		/// ログ登録処理
		/// </summary>
		protected static void RegisterLog()
		{
			while (ICVLoggingForBE.start)
			{
				LogSet log = null;
				// The lock covers both the dequeue and the Reset, so InputLog cannot add an entry
				// and Set the event between the empty check and the Reset and leave the thread
				// asleep on a non-empty list.
				lock (ICVLoggingForBE.logList)
				{ //ロックしてログセットを取得(処理中がないようにイベントリセット)
					if(ICVLoggingForBE.logList.Count != 0){
						log = ICVLoggingForBE.logList[0];
						ICVLoggingForBE.logList.RemoveAt(0);
					}else
					{
						log = null;
                        // Reset happens inside the lock and the wait happens outside it, so
                        // InputLog can still take the lock and Set the event while this thread is
                        // blocked.
                        ICVLoggingForBE.logEvent.Reset();
                    }
				 }

				 if(log == null){ //ログセットがなかった
					 // This thread is woken either by InputLog adding an entry or by Uninit, which
					 // clears start and sets the event so the loop condition is checked again.
					 ICVLoggingForBE.logEvent.WaitOne(); //シグナルが来るまで待つ
				 }else
				 {
					 //LogManagerをインスタンス
					 ILogManager manager = CreateBaseInstance.CreateLogManager(true);
					 try
					 {
						 // ログデータを登録
						 DBErrorInfo dbErr;
						 long logNo; //今回は関係ない
                         if(!ErrorID.BesErrorUtl.IsSuccess(manager.Add(log, out logNo, out dbErr))){
							//失敗
							throw new Exception(dbErr.err);
						 }
					 }catch
					 {
						//ログ出力に失敗したらログリストへ戻す
						InputLog(log);
					}
					 finally
					 {
						 //後始末
						 manager.Dispose();
						 manager = null;
					 }
				 }
			 }
		 }

		 /// <summary>
		 /// ログをためる
		 /// </summary>
		 /// <param name="logSet">ログセット</param>
		 protected static void InputLog(LogSet logSet)
		 {
			 if (logSet == null)
			 {
				 return;
			 }

			 lock (ICVLoggingForBE.logList)
			 { //ロックしてログセットリストに登録
				 ICVLoggingForBE.logList.Add(logSet);

				 // The list always has at least the entry just added, so the event is always set
				 // here, which wakes a thread waiting in RegisterLog.
				 if (logList.Count > 0)
				 {
					 if (!ICVLoggingForBE.logEvent.WaitOne(0))
					 { //シグナル
						 ICVLoggingForBE.logEvent.Set();
					 }
				 }
			 }
		}
	}
}
