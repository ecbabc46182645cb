/*
 * Runs a caller-supplied job on a BackgroundWorker and feeds progress snapshots to a
 * ProgressWithFileStatus_API implementation. The worker thread writes label text, two progress
 * values, file-status rows and error messages into fields guarded by lockString, and ForceUpdate
 * copies or takes them in one locked step before passing them on. The usual order is this:
 * ProgressWithFileStatus_Shown runs StartHandler, ProgressStartHandlerResponse starts the worker,
 * and DoWork runs MainHandler. Each progress report then triggers ForceUpdate, and completion
 * records the cancel and error state, runs EndHandler and calls ProgressCompleted. btnCancel_Click
 * cancels through an optional CancelHandler veto, or ends the display once the worker is idle. The
 * percent methods map per-file progress onto an overall range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvolin.PRIVATRA.ICV.BES.ErrorID;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Reflection;
using Lorvolin.PRIVATRA.ICV.SDK;
using System.Diagnostics.CodeAnalysis;

namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
    /// <summary>
    /// バックグラウンド処理中にプログレスとステータスを表示するフォーム
    /// </summary>
    [ObfuscationAttribute(Exclude = false, Feature = "-constants")]
    public class ProgressWithFileStatus
    {
        #region 定数定義

        // 更新間隔（msec）
        public const int interval = 1000;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// Receives every snapshot (ProgressStatus) and the lifecycle calls ProgressCompleted,
        /// ProgressEnd and ProgressCancelButtonEnable.
        /// </summary>
        private ProgressWithFileStatus_API prgUIApi { get; set; }

        /// <summary>
        /// 開始時のイベント登録クラス
        /// </summary>
        public ProgressHandler StartHandler { get; set; }
        /// <summary>
        /// 処理中のイベント登録クラス
        /// </summary>
        public ProgressHandler MainHandler { get; set; }
        /// <summary>
        /// キャンセル処理のイベント登録クラス
        /// </summary>
        public ProgressHandler CancelHandler { get; set; }
        /// <summary>
        /// 完了処理のイベント登録クラス
        /// </summary>
        public ProgressHandler EndHandler { get; set; }

        /// <summary>
        /// バックグラウンド登録クラスのイベントアーギュメント
        /// </summary>
        public DoWorkEventArgs eventAgrs { get; set; }

        /// <summary>
        /// ユーザーキャンセルフラグ（プロパティ）
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// エラーID
        /// </summary>
        public BesErrorID errorID { get; set; }

        /// <summary>
        /// A worker assigned here does not get the DoWork, ProgressChanged and RunWorkerCompleted
        /// handlers, which the constructor attaches only to the initial instance.
        /// </summary>
        public BackgroundWorker BGWorker
        {
            get { return bgWorker; }
            set { bgWorker = value; }
        }

        /// <summary>
        /// Label1のスレッドセーフ用の変数
        /// </summary>
        public string SafeLabelMsg
        {
            // Setter only; the value is read back solely by ForceUpdate under the same lock.
            set
            {
                lock (lockString)
                {
                    safeLabelMsg = value;
                }
            }
        }

        /// <summary>
        /// progressBar1のスレッドセーフ用の変数
        /// </summary>
        public int SafePrgBar1
        {
            set
            {
                lock (lockString)
                {
                    safePrgBar1 = value;
                }
            }
        }

        /// <summary>
        /// progressBar2のスレッドセーフ用の変数
        /// </summary>
        public int SafePrgBar2
        {
            set
            {
                lock (lockString)
                {
                    safePrgBar2 = value;
                }
            }
        }

        /// <summary>
        /// FileListのスレッドセーフ用の変数メソッド
        /// </summary>
        /// <param name="index"></param>
        /// <param name="FileName"></param>
        /// <param name="Status"></param>
        public void SafeSetFileListDataGridView(int index, string FileName, string Status)
        {
            // Rows are queued, not applied: ForceUpdate takes the whole list and puts an empty one
            // in its place, so each queued row is delivered once, and rows with the same index are
            // passed on as separate entries.
            lock (lockString)
            {
                SafeViewItem item = new SafeViewItem();
                item.index = index;
                item.FileName = FileName;
                item.Status = Status;
                items.Add(item);
            }
        }
        /// <summary>
        /// Starts at -1 and is copied into every snapshot; unlike the other Safe members it can
        /// also be read.
        /// </summary>
        public int SafeViewCurrent
        {
            get
            {
                lock (lockString)
                {
                    return safeViewCurrent;
                }
            }
            set
            {
                lock (lockString)
                {
                    safeViewCurrent = value;
                }
            }
        }
        public string SafeTxtErrMsg
        {
            set
            {
                lock (lockString)
                {
                    // Null or empty messages are dropped, and each accepted message is delivered
                    // in exactly one snapshot.
                    if (!string.IsNullOrEmpty(value))
                    {
                        safeTxtErrMsg.Add(value);
                    }
                }
            }
        }
        #endregion

        #region フィールド変数定義･初期化

        // ストップウォッチインスタンス
        protected Stopwatch stopwatch = new Stopwatch();

        // 処理開始時パーセンテージ
        protected int startPercent = 0;
        // 処理終了時パーセンテージ
        protected int endPercent = 100;

        // 処理中のファイルINDEX
        protected int index = 0;
        // 処理中のファイル数
        protected int count = 1;

        protected DataGridViewTextBoxColumn Column_FileName;
        protected DataGridViewTextBoxColumn Column_Status;

        /// <summary>フォームのBackGroundWorkerインスタンス</summary>
        private BackgroundWorker bgWorker = new BackgroundWorker();

        /// <summary>ステータスラベルのスレッドセーフ用の変数</summary>
        private string lockString = "";

        /// <summary>
        /// Written through the Safe setters and copied under lockString in ForceUpdate; safePrgBar2
        /// is also compared by the percent methods so that the overall bar only moves forward.
        /// </summary>
        private string safeLabelMsg;
        private int safePrgBar1;
        private int safePrgBar2;

        /// <summary>ステータスリストのスレッドセーフ用の変数</summary>
        private List<SafeViewItem> items = new List<SafeViewItem>();

        /// <summary>リストインデックスのスレッドセーフ用の変数</summary>
        private int safeViewCurrent = -1;

        //リスト型でスレッドセーフでエラーメッセージを入れる
        private List<String> safeTxtErrMsg = new List<String>();

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProgressWithFileStatus(ProgressWithFileStatus_API prgUIApi)
        {
            this.prgUIApi = prgUIApi;
            this.IsCanceled = false;
            errorID = BesErrorID.ERROR_SUCCEED;
            // バックグラウンドワーカーの初期化
            bgWorker.WorkerReportsProgress = true;	        // 進捗情報を報告する
            bgWorker.WorkerSupportsCancellation = true;		// 中止要請を受け入れる
            // Handlers are attached once here; WorkerReportsProgress must stay true, or
            // ReportProgress throws, and WorkerSupportsCancellation must stay true, or CancelAsync
            // throws.
            bgWorker.DoWork +=
                new DoWorkEventHandler(bgWorker_DoWork);	// DoWorkイベントハンドラ
            bgWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
                    bgWorker_RunWorkerCompleted);			// RunWorkerCompletedイベントハンドラ
            bgWorker.ProgressChanged +=
                new ProgressChangedEventHandler(
                    bgWorker_ProgressChanged);              // ProgressChangedイベントハンドラ
        }

        #endregion

        #region フォーム表示中にメインスレッドから処理を呼び出す処理群

        /// <summary>
        /// Re-entry guard for ForceUpdate: a call made while another is still inside returns false
        /// without taking a snapshot.
        /// </summary>
        private bool updateNow = false;
        public bool ForceUpdate()
        {
            if (this.updateNow)
            {
                return false;
            }

            // The flag is cleared in finally, so an exception from ProgressStatus cannot leave
            // later updates blocked.
            this.updateNow = true;
            try
            {
                // 必要な値をローカル変数にコピー
                string localLabelMsg;       //ラベル
                int localPrgBar1 = 0;       //プログレスバー１
                int localPrgBar2 = 0;       //プログレスバー２
                List<SafeViewItem> localItems = null;     //フィルスステータス
                int localViewCurrent = 0;   //フィルステータスのCurrent値
                List<String> localTxtErrMsg = null;    //エラーメッセージ

                //ここでスレッドセーフなローカル変数にコピー
                lock (this.lockString)
                {
                    localLabelMsg = this.safeLabelMsg;
                    localPrgBar1 = this.safePrgBar1;
                    localPrgBar2 = this.safePrgBar2;
                    //ファイルステータスのデータがあれば
                    if (this.items.Count > 0)
                    {
                        // The list itself is handed over and replaced, so the worker can keep
                        // adding rows to a fresh list. When nothing is queued, localItems stays
                        // null rather than empty.
                        localItems = this.items;
                        this.items = new List<SafeViewItem>();
                    }
                    localViewCurrent = this.safeViewCurrent;
                    //エラーメッセージ列があれば
                    if (this.safeTxtErrMsg.Count > 0)
                    {
                        // Same hand-over as the rows; when no message is pending, localTxtErrMsg
                        // is passed as null.
                        localTxtErrMsg = this.safeTxtErrMsg;
                        this.safeTxtErrMsg = new List<string>();
                    }
                }

                //ここからスレッドセーフじゃない変数
                ExportDVDWMVOutputProgressInfo info = new ExportDVDWMVOutputProgressInfo();
                info.labelMsg = localLabelMsg;
                info.prg1Val = localPrgBar1;
                info.prg2Val = localPrgBar2;
                info.localItems = localItems;
                info.localViewCurrent = localViewCurrent;
                info.localTxtErrMsg = localTxtErrMsg;

                // Any exception from ProgressStatus is swallowed, and the method still returns
                // true because the snapshot was taken.
                prgUIApi.ProgressStatus(info);
            }
            catch
            {
            }
            finally
            {
                this.updateNow = false;
            }
            return true;
        }

        #endregion

        #region キャンセルダイアログ関連メソッド

        /// <summary>
        /// キャンセルボタン有効状態（プロパティ）
        /// </summary>
        private bool btnCancelEnabled { get; set; }

        #endregion


        /// <summary>
        /// While the worker runs, a CancelHandler returning false vetoes the cancel. IsBusy is
        /// checked again afterwards because the job may have finished during the handler. When the
        /// worker is idle, ProgressEnd is called only if ProgressWithFileStatus_FormClosing agrees.
        /// </summary>
        public void btnCancel_Click()
        {
            // バックグラウンド処理の中止
            if (this.bgWorker.IsBusy)
            {
                // ここでユーザーキャンセル処理を入れる
                if (this.CancelHandler != null)
                {
                    if (!this.CancelHandler(this))
                    {
                        return;
                    }

                    if ( ! this.bgWorker.IsBusy)
                    {
                        return;
                    }
                }

                // CancelAsync only sets CancellationPending: MainHandler must poll it and set
                // eventAgrs.Cancel, or RunWorkerCompleted reports Cancelled as false.
                this.bgWorker.CancelAsync();
                // With the flag false, ProgressWithFileStatus_FormClosing refuses, so a later
                // click does not end the display until ChangeCancelButtonEnable(true) is called.
                btnCancelEnabled = false;
            }
            //バックグラウンド処理中でない場合はフォームを閉じる
            else
            {
                if (ProgressWithFileStatus_FormClosing())
                {
                    prgUIApi.ProgressEnd();
                }
            }
        }


        #region バックグラウンドワーカー関連処理

        /// <summary>
        /// DoWorkイベントハドラ
        /// バックグラウンドワーカーでの処理実施時に呼び出し
        /// 処理呼び出し元クラスに登録しておいた処理を呼び出す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);
                // Kept so that MainHandler, which receives this instance as sender, can set Cancel
                // or Result on the worker's event arguments.
                this.eventAgrs = e;

                if (this.MainHandler != null)
                {
                    // The handler's bool result is ignored here; an exception it throws surfaces
                    // as e.Error in RunWorkerCompleted.
                    this.MainHandler(this);
                }
            }
            catch
            {
                // 例外はRunWorkerCompletedのe.Errorとして完了側へ渡す。
                throw;
            }
            finally
            {
                // このメソッドの実行を完了
            }
        }

        /// <summary>
        /// プログレスバー＆ステータス表示の更新依頼が発生した場合に呼び出される
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);
                // The event's ProgressPercentage is not used; the displayed values come only from
                // the Safe fields.
                this.ForceUpdate();
            }
            catch
            {
                // メインスレッドの終了に伴い、
                // ここで（呼び出し要求したメソッド側で）例外になるけど対策しようがないので無視する。
            }
            finally
            {
                // このメソッドの実行を完了
            }
        }

        /// <summary>
        /// RunWorkerCompletedイベントハドラ
        /// バックグラウンドワーカーでの処理完了時に呼び出し
        /// 処理呼び出し元クラスに登録しておいた処理を呼び出す
        /// フォームのOKボタンとキャンセルボタンを有効にする
        /// フォームを閉じる（非表示から）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgWorker_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);
                // Overwrites any earlier IsCanceled value with the worker's own cancellation
                // result.
                this.IsCanceled = e.Cancelled;
                // An exception from the main handler is reported as an error.
                if (e.Error != null && this.errorID == BesErrorID.ERROR_SUCCEED)
                {
                    this.errorID = BesErrorID.ErrorGenericElse;
                }
                if (this.EndHandler != null)
                {
                    this.EndHandler(this);
                }
            }
            catch
            {
                // メインスレッドの終了に伴い、
                // ここで（呼び出し要求したメソッド側で）例外になるけど対策しようがないので無視する。
            }
            finally
            {
                // このメソッドの実行を完了
            }

            try
            {
                // Kept in its own try so that ProgressCompleted is still called when EndHandler
                // throws.
                prgUIApi.ProgressCompleted();
            }
            catch
            {
                // メインスレッドの終了に伴い、
            }
        }

        #endregion

        #region フォームの開始/終了・OKボタン/キャンセルボタンハンドラ

        /// <summary>
        /// フォーム表示時に呼び出し
        /// 開始アクションを実行する
        /// </summary>
        public void ProgressWithFileStatus_Shown()
        {
            try
            {
                // バックグラウンドで処理中なら何もしない
                if (this.BGWorker.IsBusy)
                {
                    return;
                }

                // 開始アクションを実行
                if (this.StartHandler != null)
                {
                    this.StartHandler(this);
                }
            }
            catch
            {
                // メインスレッドの終了に伴い、
                // ここで（呼び出し要求したメソッド側で）例外になるけど対策しようがないので無視する。
            }
            finally
            {
                // このメソッドの実行を完了
            }
        }

        public void ProgressStartHandlerResponse()
        {
            try
            {
                // RunWorkerAsync throws InvalidOperationException if the worker is already busy,
                // and that exception is swallowed here.
                this.BGWorker.RunWorkerAsync();
            }
            catch
            {
                // メインスレッドの終了に伴い、
                // ここで（呼び出し要求したメソッド側で）例外になるけど対策しようがないので無視する。
            }
            finally
            {
                // このメソッドの実行を完了
            }
        }
        /// <summary>
        /// フォームを閉じる際の処理
        /// </summary>
        private bool ProgressWithFileStatus_FormClosing()
        {
            try
            {
                // Returns true only when the cancel button is enabled and the worker is idle. A
                // busy worker gets a cancel request and false.
                if (!btnCancelEnabled) return false;

                // バックグラウンド処理（別スレッド）の実行をキャンセル
                if (this.BGWorker.IsBusy)
                {
                    BGWorker.CancelAsync();
                    return false;
                }
            }
            catch
            {
                // メインスレッドの終了に伴い、
                // ここで（呼び出し要求したメソッド側で）例外になるけど対策しようがないので無視する。
            }
            finally
            {
                // このメソッドの実行を完了
            }
            return true;
        }

        #endregion

        #region スレッドセーフ更新をおこなうためのコントロール操作呼び出し関連

        public void ChangeCancelButtonEnable(bool enable)
        {
            try
            {
                // The local flag is set before the UI call, so it changes even if
                // ProgressCancelButtonEnable throws.
                btnCancelEnabled = enable;
                prgUIApi.ProgressCancelButtonEnable(enable);
            }
            catch
            {
                // ここが実行された時は既にメインスレッド（フォーム）が無い。
                return;
            }
            finally
            {
                // このメソッドの実行を完了
            }
        }

        #endregion

        #region パーセンテージ設定メソッド

        /// <summary>
        /// パーセンテージ範囲指定
        /// </summary>
        /// <param name="startPercent">開始％</param>
        /// <param name="endPercent">終了％</param>
        public void SetZoomPercentRange(int startPercent, int endPercent)
        {
            try
            {
                // Resets file position to 0 of 1, file bar to 0 and overall bar to startPercent;
                // this is the only place the overall bar may move backwards.
                this.startPercent = startPercent;
                this.endPercent = endPercent;
                this.index = 0;
                this.count = 1;

                SafePrgBar1 = 0;
                SafePrgBar2 = this.startPercent;
            }
            catch (Exception ex)
            {
                BECError.OutputErrorLog(ex);
            }
        }

        /// <summary>
        /// 設定値再セット
        /// </summary>
        /// <param name="index">ファイルindex値</param>
        /// <param name="count">ファイル全体数</param>
        public void SetIndex(int index, int count)
        {
            // No validation here; SetZoomPercent and SetManualPercent clamp count and index at
            // use.
            this.index = index;
            this.count = count;
        }

        /// <summary>
        /// パーセンテージ設定
        /// </summary>
        /// <param name="percent">パーセンテージ</param>
        public void SetZoomPercent(int percent)
        {
            try
            {
                // A count of 0 or less becomes 1, and an index at or past count becomes count-1; a
                // negative index is left as is.
                if (this.count <= 0)
                {
                    this.count = 1;
                }
                if (this.index >= this.count)
                {
                    this.index = this.count - 1;
                }

                // Folds file position into the bar, using integer division. Example: index 2,
                // count 4, percent 50 gives (50+200)/4 = 62.
                percent = (percent + this.index * 100) / this.count;
                SafePrgBar1 = percent;

                int totalPercent;
                // Maps 0..100 onto startPercent..endPercent, with +0.5 rounding before truncation.
                // Example: range 10..60 and percent 63 give 3150/100.0+0.5 = 32, so 42.
                totalPercent = (int)(this.startPercent + (percent * (this.endPercent - this.startPercent) / 100.0 + 0.5));
                // The overall bar is raised only, never lowered, so a smaller value leaves it
                // unchanged.
                if (totalPercent > this.safePrgBar2)
                {
                    SafePrgBar2 = totalPercent;
                }
            }
            catch (Exception ex)
            {
                BECError.OutputErrorLog(ex);
            }
        }

        /// <summary>
        /// パーセンテージ手動設定
        /// </summary>
        /// <param name="percent">パーセンテージ</param>
        public void SetManualPercent(int percent, int subpercent)
        {
            try
            {
                if (this.count <= 0)
                {
                    this.count = 1;
                }
                if (this.index >= this.count)
                {
                    this.index = this.count - 1;
                }

                // Same combined file-position value as SetZoomPercent, but here it feeds only
                // SafePrgBar1.
                percent = (percent + this.index * 100) / this.count;
                SafePrgBar1 = percent;

                int totalPercent;
                // The overall bar is driven by subpercent alone. Example: range 0..50 and
                // subpercent 30 give 15.0+0.5, truncated to 15.
                totalPercent = (int)(this.startPercent + (subpercent * (this.endPercent - this.startPercent) / 100.0 + 0.5));
                if (totalPercent > this.safePrgBar2)
                {
                    SafePrgBar2 = totalPercent;
                }
            }
            catch (Exception ex)
            {
                BECError.OutputErrorLog(ex);
            }
        }
        #endregion

        #region 専用デリゲート定義

        /// <summary>
        /// 専用デリゲート
        /// </summary>
        /// <param name="sender"></param>
        public delegate bool ProgressHandler(object sender);

        #endregion

    }
}
