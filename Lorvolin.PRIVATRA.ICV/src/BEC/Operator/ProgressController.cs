/*
 * Drives one or two progress bars and their elapsed-time labels while a main handler does work.
 * ProgressController keeps an individual and an overall ProgressWrapp; each clamps its value,
 * converts it to a percent and pushes that percent through delegates taken either from the
 * ProgressView UI API or from the Parameter. During a linkage the overall value is the value saved
 * at LinkagePrepared plus the individual value, so the overall bar advances with each segment.
 * When built with useBGWorker, a BackgroundWorker runs the main handler with a PrgMainArgs
 * pointing back at the controller, through which the handler reports progress and polls
 * cancellation.
 */
namespace Lorvolin.PRIVATRA.ICV.BEC.Operator
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Timers;
  using Lorvolin.PRIVATRA.ICV.SDK;
  using System.Diagnostics;

  /// <summary>
  /// ProgressController
  ///   プログレスバーの増加計算を行うクラスです。
  /// </summary>
  public class ProgressController : ProgressController_CTRL_API, ProgressController_PrgMainArgs_IF
  {


    /// <summary>
    /// UI target for progress, time labels and completion; when null, the bars fall back to the
    /// Parameter's delegates and every label, timer-text or completion call is skipped.
    /// </summary>
    private ProgressView_UI_API PrgViewUI { get; set; }

    /// <summary>
    /// Created only when Parameter.IndividualTimer is true and stays null otherwise, so code that
    /// touches it directly, such as API_CTRL_SetTimerFileEnabled, needs that flag.
    /// </summary>
    private System.Timers.Timer IndividualTimer;


    /// <summary>
    /// Refreshes the overall time label; created only when Parameter.AllTimer is true, with its
    /// interval taken from ProgressView_TimeAllInterval.
    /// </summary>
    private System.Timers.Timer AllTimer;


    /// <summary>
    /// Runs the main handler off the calling thread; created only when useBGWorker is true.
    /// </summary>
    private BackgroundWorker bgWorker;

    private ProgressMainHandler prgMainHandler { get; set; }
    private ProgressCancelHandler prgCancelHandler { get; set; }
    private bool useBGWorker { get; set; }

    private ProgressWrapp progressIndividual;
    private ProgressWrapp progressAll;

    /// <summary>
    /// 紐づけ開始時にAllの値をバックアップしておく。
    /// </summary>
    private long reservedValueAtLinkageBeginning;

    /// <summary>
    /// 処理用パラメーター
    /// </summary>
    private Parameter param;

    /// <summary>
    /// Overload that always enables the BackgroundWorker path.
    /// </summary>
    public ProgressController(string key, ProgressController.Parameter param, ProgressView_UI_API prgViewUIApi, ProgressMainHandler prgMainHandler, ProgressCancelHandler prgCancelHandler)
      : this(key, param, prgViewUIApi, prgMainHandler, prgCancelHandler, true)
    {

    }

    private void timeIndividual_Tick(object sender, ElapsedEventArgs e)
    {
      // The timer is created without a SynchronizingObject, so Elapsed is raised on a thread-pool
      // thread and the culture has to be set on each tick.
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      // Time is the first eight characters of the individual stopwatch's elapsed span, e.g.
      // 00:01:05 after 65 seconds.
      string tickString = this.Individual.Time;

      // UI-APIを使用している場合はここで処理し終わり
      if (PrgViewUI != null)
      {
        PrgViewUI.API_UI_SetIndividualTimeLabel(tickString);
      }
    }

    /// <summary>
    /// Same as timeIndividual_Tick but for the overall stopwatch and label.
    /// </summary>
    private void timeAll_Tick(object sender, ElapsedEventArgs e)
    {
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      string tickString = this.All.Time;

      // UI-APIを使用している場合はここで処理し終わり
      if (PrgViewUI != null)
      {
        PrgViewUI.API_UI_SetAllTimeLabel(tickString);
      }
    }

    private void TimeOne_Tick(object sender, ElapsedEventArgs e)
    {
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      // Set on every tick, so after the first 100 ms interval the individual timer, and any label
      // handler sharing it, fires every two seconds.
      this.IndividualTimer.Interval = 2000d;
      // Remaining time is estimated from the overall percent, not the individual one.
      int percent = this.All.Percent;

      this.ShowTimerInfomation(percent);
    }

    public void API_CTRL_SetTimerFileEnabled(bool value)
    {
      this.IndividualTimer.Enabled = value;
    }

    public void API_CTRL_SetTimerTotalEnabled(bool value)
    {
      this.AllTimer.Enabled = value;
    }

    public ProgressWrapp Individual
    {
      get
      {
        return this.progressIndividual;
      }
      set
      {
        this.progressIndividual = value;
      }
    }

    public ProgressWrapp All
    {
      get
      {
        return this.progressAll;
      }
      set
      {
        this.progressAll = value;
      }
    }

    public Parameter Param
    {
      get
      {
        return this.param;
      }
      set
      {
        this.param = value;
      }
    }

    public long ReservedValueAtLinkageBeginning
    {
      get
      {
        return this.reservedValueAtLinkageBeginning;
      }
      set
      {
        this.reservedValueAtLinkageBeginning = value;
      }
    }

    /// <summary>
    /// A wrapper exists only when the matching Parameter bar flag was set at construction.
    /// </summary>
    public bool HasIndividual()
    {
      if (this.progressIndividual == null)
      {
        return false;
      }
      return true;
    }

    public bool HasAll()
    {
      if (this.progressAll == null)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Linkage methods need both bars; with CreateParameterMode1Line the overall bar is absent, so
    /// they do nothing.
    /// </summary>
    public bool HasBothInstances()
    {
      if (HasAll() == false)
      {
        return false;
      }
      if (HasIndividual() == false)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Individual timing needs the wrapper plus Parameter.IndividualTimer and IndividualTimeLabel
    /// together.
    /// </summary>
    private bool CheckTimeIndividual()
    {
      if (HasIndividual() == false)
      {
        return false;
      }
      if (this.param.HasIndividualTimer() == false)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Overall timing needs the wrapper and Parameter.AllTimer; no label flag is checked here.
    /// </summary>
    private bool CheckTimeAll()
    {
      if (HasAll() == false)
      {
        return false;
      }
      if (this.param.HasAllTimer() == false)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Starts one linked segment of rate units. The individual bar is reset only while the overall
    /// bar is unfinished, its maximum becomes rate (0 or less becomes 100), and the overall value
    /// is saved so later individual values add on top of it. Example: overall value 300, rate 200;
    /// setting IndividualPercent to 50 gives individual 100 and overall 400, if the overall maximum
    /// allows.
    /// </summary>
    public void LinkagePrepared(long rate)
    {
      if (HasBothInstances() == false)
      {
        return;
      }

      if (All.Complete == false)
      {
        Individual.Clear();
      }

      Individual.Maximum = rate;
      reservedValueAtLinkageBeginning = All.Value;

      // 全体が完了していない場合はNormalの場合と同じ処理を行う
      if (All.Complete == false)
      {
        // 個別のスタート
        StartTimeIndividual();
      }
    }

    /// <summary>
    /// Credits the whole segment to the overall bar even if the individual value never reached its
    /// maximum: saved 300 plus maximum 200 sets overall to 500. The saved base is not changed, so
    /// the next segment needs its own LinkagePrepared.
    /// </summary>
    public void LinkageFinished()
    {
      if (HasBothInstances() == false)
      {
        return;
      }
      long individualMaximum = Individual.Maximum;
      All.Value = reservedValueAtLinkageBeginning + individualMaximum;
      // 個別のストップ
      StopTimeIndividual();
    }

    public int IndividualPercent
    {
      get
      {
        return Individual.Percent;
      }
      set
      {
        if (HasIndividual() == false)
        {
          return;
        }
        Individual.Percent = value;
        if (Individual.Complete == true)
        {
          StopTimeIndividual();
        }
        if (HasAll() == false)
        {
          return;
        }
        // Uses the clamped, percent-scaled value, e.g. maximum 200 at 33 percent gives 66.
        long individualValue = Individual.Value;
        All.Value = reservedValueAtLinkageBeginning + individualValue;
        if (All.Complete == true)
        {
          StopTimeAll();
        }
      }
    }

    /// <summary>
    /// Export variant: goes through PercentForExport, which does not stop the individual stopwatch
    /// on completion, and never calls StopTimeIndividual, so individual timing keeps running; the
    /// overall bar is still updated and its timing stopped when complete.
    /// </summary>
    public int IndividualPercentForExport
    {
      get
      {
        return Individual.Percent;
      }
      set
      {
        if (HasIndividual() == false)
        {
          return;
        }
        Individual.PercentForExport = value;
        if (HasAll() == false)
        {
          return;
        }
        long individualValue = Individual.Value;
        All.Value = reservedValueAtLinkageBeginning + individualValue;
        if (All.Complete == true)
        {
          StopTimeAll();
        }
      }
    }

    public long IndividualValue
    {
      get
      {
        return Individual.Value;
      }
      set
      {
        if (HasIndividual() == false)
        {
          return;
        }
        Individual.Value = value;
        if (Individual.Complete == true)
        {
          StopTimeIndividual();
        }
        if (HasAll() == false)
        {
          return;
        }
        // The overall bar receives the raw argument, not the clamped Individual.Value: maximum 200
        // and value 250 leave the individual at 200 but offer base plus 250 to the overall bar,
        // which clamps it to its own range.
        All.Value = reservedValueAtLinkageBeginning + value;
        if (All.Complete == true)
        {
          StopTimeAll();
        }
      }
    }

    /// <summary>
    /// Starts both the wrapper's stopwatch, which Time reads, and the timer that publishes it
    /// periodically.
    /// </summary>
    public void StartTimeIndividual()
    {
      if (CheckTimeIndividual() == false)
      {
        return;
      }
      Individual.TimeStart();
      this.IndividualTimer.Start();
    }

    /// <summary>
    /// Stops the individual stopwatch, which itself ignores the call in the wrapper's non-stop
    /// mode, and stops the timer unless that mode is on, so labels keep refreshing in non-stop
    /// mode.
    /// </summary>
    public void StopTimeIndividual()
    {
      if (CheckTimeIndividual() == false)
      {
        return;
      }
      if (this.param.HasIndividualTimer() == false)
      {
        return;
      }
      Individual.TimeStop();
      if (this.Individual.timerNonStopMode == false)
      {
        this.IndividualTimer.Stop();
      }
    }

    public void StartTimeAll()
    {
      if (CheckTimeAll() == false)
      {
        return;
      }
      All.TimeStart();
      this.AllTimer.Start();
    }

    /// <summary>
    /// With Parameter.timerNonStopModeAll set, this returns before stopping anything, so the
    /// overall stopwatch and label timer keep running after completion.
    /// </summary>
    public void StopTimeAll()
    {
      if (CheckTimeAll() == false)
      {
        return;
      }
      if (this.param.HasAllTimer() == false)
      {
        return;
      }
      if (this.param.timerNonStopModeAll == true)
      {
        return;
      }
      All.TimeStop();
      this.AllTimer.Stop();
    }

    /// <summary>
    /// Builds only the parts the Parameter asks for: the worker when useBGWorker is true, each
    /// timer for its timer flag and each wrapper for its bar flag. Bar wrappers write through the
    /// UI API when one is given, otherwise through the Parameter's delegates.
    /// </summary>
    public ProgressController(string key, ProgressController.Parameter param, ProgressView_UI_API prgViewUIApi, ProgressMainHandler prgMainHandler, ProgressCancelHandler prgCancelHandler, bool useBGWorker)
    {
      this.PrgViewUI = prgViewUIApi;

      this.prgMainHandler = prgMainHandler;
      this.prgCancelHandler = prgCancelHandler;
      this.useBGWorker = useBGWorker;
      if (useBGWorker == true)
      {
        this.bgWorker = new BackgroundWorker();
        this.bgWorker.WorkerReportsProgress = true;
        this.bgWorker.WorkerSupportsCancellation = true;
        this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
        this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
        this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
      }
      // 平均処理時間
      if (param.IndividualTimer == true)
      {
        this.IndividualTimer = new System.Timers.Timer();
      }
      // 推定残余時間
      if (param.AllTimer == true)
      {
        this.AllTimer = new System.Timers.Timer();
      }
      if (param.IndividualProgressBar == true)
      {
        if (prgViewUIApi != null)
        {
          this.progressIndividual = new ProgressController.ProgressWrapp(key, this.PrgViewUI.API_UI_SetPrgBar1ValueMinMax, this.PrgViewUI.API_UI_SetProgVar1Value);
        }
        else
        {
          this.progressIndividual = new ProgressController.ProgressWrapp(key, param.api_SetPrgBar1ValueMinMax, param.api_SetPrgBar1Value);
        }
      }

      if (param.AllProgressBar == true)
      {
        if (prgViewUIApi != null)
        {
          this.progressAll = new ProgressController.ProgressWrapp(key, this.PrgViewUI.API_UI_SetPrgBar2ValueMinMax, this.PrgViewUI.API_UI_SetProgVar2Value);
        }
        else
        {
          this.progressAll = new ProgressController.ProgressWrapp(key, param.api_SetPrgBar2ValueMinMax, param.api_SetPrgBar2Value);
        }

        // The overall wrapper copies the non-stop flag so its own TimeStop also ignores stops; the
        // individual wrapper keeps the default false.
        this.progressAll.timerNonStopMode = param.timerNonStopModeAll;
      }

      // IsIndividualTimerTickUsed implies IndividualTimer, so the timer exists here; removing
      // before adding keeps a single subscription of the handler.
      if (param.IsIndividualTimerTickUsed() == true)
      {
        this.IndividualTimer.Interval = 100.0;
        this.IndividualTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.timeIndividual_Tick);
        this.IndividualTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.timeIndividual_Tick);
      }

      if (param.IsAllTimerTickUsed() == true)
      {
        this.AllTimer.Interval = 100.0;
        this.AllTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.timeAll_Tick);
        this.AllTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.timeAll_Tick);
      }

      // TimeOne_Tick attaches to the individual timer, so this flag needs IndividualTimer set too;
      // CreateParameterMode2LineWithTimer sets both.
      if (param.ProgressView_TimeOne_Tick == true)
      {
        this.IndividualTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.TimeOne_Tick);
        this.IndividualTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.TimeOne_Tick);
      }

      // Runs after the tick setup, so this interval replaces the 100 ms set above; with
      // CreateParameterMode2LineWithTimer the overall label refreshes every 1000 ms.
      if (param.AllTimer == true)
      {
        this.AllTimer.Interval = param.ProgressView_TimeAllInterval;
      }

      // Stored last; the timing checks and presets read this field, not the constructor argument.
      this.param = param;
    }

    /// <summary>
    /// Measures the main handler's run in the worker; its elapsed time feeds the elapsed and
    /// remaining-time text and the minimum show time.
    /// </summary>
    Stopwatch stopwatch = new Stopwatch();
    /// <summary>
    /// Minimum run time of the worker in milliseconds, so it does not complete sooner even when the
    /// handler returns quickly.
    /// </summary>
    int minShowTime = 1000;//1sec

    #region bgWorker

    /// <summary>
    /// bgWorker_DoWork()
    ///
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      // Shows time information as if at 1 percent before the handler starts, which makes remaining
      // time 99 times the stopwatch's elapsed time.
      this.ShowTimerInfomation(1);

      // 可変部のほうも処理言語を使用するためここで設定
      if (this.PrgViewUI != null)
      {
        PrgViewUI.API_UI_SetIsComplete(false);
      }

      stopwatch.Start();//開始時間の取得

      if (this.prgMainHandler != null)
      {
        // The handler receives a PrgMainArgs wrapping this controller; its Progress, ProgressAll
        // and Canceled calls come back through the IF_PrgMainArgs methods.
        this.prgMainHandler(sender, new PrgMainArgs(this));
      }

      long milli = stopwatch.ElapsedMilliseconds;

      // 最低表示時間を基準にする
      MinimumShowControl(milli);

    }

    /// <summary>
    /// Sleeps the worker thread for the rest of minShowTime: a handler that took 300 ms causes a
    /// 700 ms sleep, one that took 1500 ms causes none.
    /// </summary>
    private void MinimumShowControl(long millisecond)
    {
      if (minShowTime > millisecond)
      {
        System.Threading.Thread.Sleep((int)(minShowTime - millisecond));
      }
    }

    /// <summary>
    /// bgWorker_ProgressChanged()
    ///
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      // UserState is the PrgInfo given by IF_PrgMainArgs_Progress (no 0) or
      // IF_PrgMainArgs_ProgressAll (no 1).
      PrgMainArgs.PrgInfo prgInfo = (e.UserState == null) ? null : (PrgMainArgs.PrgInfo)e.UserState;
      // Both branches move the same progress value; only reports without a PrgInfo or with a
      // positive number also refresh the elapsed and remaining time, so individual reports leave
      // the time text as it was.
      if ((prgInfo == null) || (prgInfo.no > 0))
      {
        if (this.PrgViewUI != null)
        {
          PrgViewUI.API_UI_SetPresentValueToProgress(e.ProgressPercentage);
        }
        this.ShowTimerInfomation(e.ProgressPercentage);
      }
      else
      {
        if (this.PrgViewUI != null)
        {
          PrgViewUI.API_UI_SetPresentValueToProgress(e.ProgressPercentage);
        }

      }

      // Values are clamped to 0..100 before reporting, so only a report of 100 marks completion.
      if (e.ProgressPercentage >= 100)
      {
        // 可変部のほうも処理言語を使用するためここで設定
        if (this.PrgViewUI != null)
        {
          PrgViewUI.API_UI_SetIsComplete(true);
        }
      }

    }

    /// <summary>
    /// bgWorker_RunWorkerCompleted()
    ///
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      ICVUtil.SetupThreadCultureInfo(System.Threading.Thread.CurrentThread);

      // The stopwatch is stopped, not reset, so a later Start continues from the accumulated time.
      stopwatch.Stop();

      if (this.PrgViewUI != null)
      {
        PrgViewUI.API_UI_BGWorker_RunWorkerCompleted();
      }

    }

    #endregion

    #region eventHandler operator

    /// <summary>
    /// Starts the worker when the view is shown, only if a main handler exists and no run is in
    /// progress; needs the BackgroundWorker path.
    /// </summary>
    public void API_CTRL_ProgressView_Shown()
    {
      if (this.bgWorker.IsBusy == true)
      {
        return;
      }

      if (this.prgMainHandler != null)
      {
        // 可変部からのバックグラウンド処理を開始する
        this.bgWorker.RunWorkerAsync();
      }

      return;
    }

    /// <summary>
    /// Runs the main handler synchronously on the caller's thread with null sender and arguments,
    /// so the handler gets no PrgMainArgs to report through or to check cancellation.
    /// </summary>
    public void API_CTRL_ProgressView_Run()
    {
      if (this.prgMainHandler != null)
      {
        this.prgMainHandler(null, null);
      }

      return;
    }

    /// <summary>
    /// Closing only asks a busy worker to cancel; the handler must read Canceled to stop. The UI is
    /// told whether a cancel was requested.
    /// </summary>
    public void API_CTRL_ProgressView_FormClosing()
    {
      bool doCancel = false;

      // 可変部からのバックグラウンド処理が行われている場合はキャンセル非同期をOnにする
      if (this.bgWorker != null && this.bgWorker.IsBusy == true)
      {
        this.bgWorker.CancelAsync();
        doCancel = true;
      }

      // 可変部のほうの処理言語を使用するためここで設定
      if (this.PrgViewUI != null)
      {
        PrgViewUI.API_UI_ProgressView_FormClosingResponse(doCancel);
      }

      return;
    }

    #endregion

    #region eventHandler ProgressView

    #region オペレータが使用動作キャンセルボタンを押した場合


    /// <summary>
    /// The cancel handler gets the not-complete flag in PrgCancelArgs and returns whether to
    /// cancel; without a handler cancel stays false. The UI gets that decision and the completion
    /// state.
    /// </summary>
    public void API_CTRL_ProgressViewBtnCancelClick()
    {
      // 処理が完了していない場合はtrue
      bool proccessIsNotComplete = this.IsNotFinishInCancelProcess();
      // 処理が完了している場合はtrue
      bool proccessIsComplete = !proccessIsNotComplete;
      bool cancel = false;

      if (this.prgCancelHandler != null)
      {
        PrgCancelArgs obj = new PrgCancelArgs(proccessIsNotComplete);
        cancel = this.prgCancelHandler(null, obj);

      }

      // ここでベースのレスポンス関数を呼び出す
      // 可変部のほうも処理言語を使用するためここで設定
      if (this.PrgViewUI != null)
      {
        PrgViewUI.API_UI_ProgressViewBtnCancelClick_Response(cancel, proccessIsComplete);
      }

      return;
    }

    /// <summary>
    /// With a main handler the work always counts as unfinished; otherwise completion comes from
    /// the overall bar if present, else the individual bar, else it stays unfinished.
    /// </summary>
    private bool IsNotFinishInCancelProcess()
    {
      bool proccessIsNotComplete = true;
      if (this.prgMainHandler == null)
      {
        if (HasAll() == true)
        {
          // 処理が完了していない場合はtrue
          proccessIsNotComplete = !this.All.Complete;
        }
        else if (this.HasIndividual())
        {
          // 処理が完了していない場合はtrue
          proccessIsNotComplete = !this.Individual.Complete;
        }
      }
      return proccessIsNotComplete;
    }
    #endregion



    #endregion

    #region private implement members

    /// <summary>
    /// Remaining time is elapsed times (100 minus p) divided by p, with p at least 1. Example: 30 s
    /// elapsed at 25 percent gives 30 times 75 over 25, which is 90 s; 0 percent is treated as 1,
    /// giving 99 times the elapsed time.
    /// </summary>
    private void ShowTimerInfomation(int percent)
    {
      System.TimeSpan presentTimeSpan = this.stopwatch.Elapsed;
      System.TimeSpan reminderTimeSpan = new System.TimeSpan(presentTimeSpan.Ticks * (100 - Math.Max(percent, 1)) / Math.Max(percent, 1));

      string presentTimeString = this.CreateTimeString(presentTimeSpan);
      string reminderTimeString = this.CreateTimeString(reminderTimeSpan);

      // Tells the UI whether a main handler is driving progress.
      bool fromBEC = this.prgMainHandler != null;

      if (this.PrgViewUI != null)
      {
        PrgViewUI.API_UI_ShowTimerInfomation(presentTimeString, reminderTimeString, fromBEC);
      }

    }

    /// <summary>
    /// タイムスパンを"hh:mm:ss"形式の文字列にする。
    /// </summary>
    /// <param name="ts"></param>
    /// <returns></returns>
    private string CreateTimeString(System.TimeSpan ts)
    {
      string result = "00:00:00";
      int dotIndex = ts.ToString().IndexOf('.');

      // 24時間を超える場合は別のフォーマットで表示
      if (ts.Days > 0)
      {
        // Checked first because TimeSpan.ToString puts a day part and a dot before the hours;
        // hours are totalled instead, e.g. 1 day 2 h 3 min 4 s gives 26:03:04.
        result = string.Format("{0:00}:{1:00}:{2:00}", ts.Days * 24 + ts.Hours, ts.Minutes, ts.Seconds);
      }
      else if (0 < dotIndex)
      {
        // Drops the fractional seconds, e.g. 00:01:05.1234567 becomes 00:01:05.
        result = ts.ToString().Substring(0, dotIndex);
      }

      return result;
    }

    #endregion

    #region パラメーター構造生成
    /// <summary>
    /// Individual bar only, no timers or labels.
    /// </summary>
    public static Parameter CreateParameterMode1Line()
    {
      return new Parameter()
      {
        IndividualProgressBar = true,
        AllProgressBar = false,
        IndividualTimer = false,
        IndividualTimeLabel = false,
        AllTimer = false,
        AllTimeLabel = false,
        ProgressView_TimeAllInterval = 100,
        ProgressView_TimeOne_Tick = false,
      };
    }
    /// <summary>
    /// Both bars, no timers or labels.
    /// </summary>
    public static Parameter CreateParameterMode2Line()
    {
      return new Parameter()
      {
        IndividualProgressBar = true,
        AllProgressBar = true,
        IndividualTimer = false,
        IndividualTimeLabel = false,
        AllTimer = false,
        AllTimeLabel = false,
        ProgressView_TimeAllInterval = 100,
        ProgressView_TimeOne_Tick = false,
      };
    }

    /// <summary>
    /// Both bars with timers and labels; the overall label refreshes every 1000 ms and the
    /// individual timer also refreshes the remaining time through TimeOne_Tick.
    /// </summary>
    public static Parameter CreateParameterMode2LineWithTimer()
    {
      return new Parameter()
      {
        IndividualProgressBar = true,
        AllProgressBar = true,
        IndividualTimer = true,
        IndividualTimeLabel = true,
        AllTimer = true,
        AllTimeLabel = true,
        ProgressView_TimeAllInterval = 1000,
        ProgressView_TimeOne_Tick = true,
      };
    }
    /// <summary>
    /// Like the timer preset, but with a 100 ms overall interval and no TimeOne_Tick handler.
    /// </summary>
    public static Parameter CreateParameterForBECExport()
    {
      return new Parameter()
      {
        IndividualProgressBar = true,
        AllProgressBar = true,
        IndividualTimer = true,
        IndividualTimeLabel = true,
        AllTimer = true,
        AllTimeLabel = true,
        ProgressView_TimeAllInterval = 100,
        ProgressView_TimeOne_Tick = false,
      };
    }
    #endregion



    #region インターフェースメソッド
    /// <summary>
    /// True once CancelAsync has been requested; relies on the worker created when useBGWorker is
    /// true.
    /// </summary>
    public bool IF_PrgMainArgs_Canceled()
    {
      return (this.bgWorker.CancellationPending == true);


    }
    public void IF_PrgMainArgs_Progress(int value)
    {
      if (IF_PrgMainArgs_Canceled() == false)
      {
        // Clamps to 0..100, e.g. 150 reports 100 and -5 reports 0; tagged no 0 so ProgressChanged
        // leaves the time text alone. Nothing is reported once cancellation is pending.
        this.bgWorker.ReportProgress(Math.Min(Math.Max(value, 0), 100), new PrgMainArgs.PrgInfo(0));
      }
    }
    public void IF_PrgMainArgs_ProgressAll(int value)
    {
      if (IF_PrgMainArgs_Canceled() == false)
      {
        // Same as IF_PrgMainArgs_Progress but tagged no 1, which also refreshes the time
        // information.
        this.bgWorker.ReportProgress(Math.Min(Math.Max(value, 0), 100), new PrgMainArgs.PrgInfo(1));
      }
    }
    #endregion

    #region クラス ProgressWrapp
    /// <summary>
    /// Holds one bar's range, value and stopwatch and pushes each value change to its bar as a
    /// percent through the delegates given at construction.
    /// </summary>
    public class ProgressWrapp
    {
      private struct PropertyItems
      {
        public long minimum;
        public long maximum;
        public long value;
        public Stopwatch swTime;
        public bool timerNonStopMode;
        /// <summary>
        /// Defaults: range 0..100, value 0, a new stopped stopwatch, non-stop mode off.
        /// </summary>
        public void Init()
        {
          this.minimum = 0;
          this.maximum = 100;
          this.value = 0;
          this.swTime = new Stopwatch();
          this.timerNonStopMode = false;
        }
      }

      private string key;
      private apiSetPrgBarValueMinMax api_SetPrgBarValueMinMax;
      private apiSetPrgBarValue api_SetPrgBarValue;
      private PropertyItems my;

      public ProgressWrapp(string key, apiSetPrgBarValueMinMax api_SetPrgBarValueMinMax, apiSetPrgBarValue api_SetPrgBarValue)
      {
        this.key = key;
        this.api_SetPrgBarValueMinMax = api_SetPrgBarValueMinMax;
        this.api_SetPrgBarValue = api_SetPrgBarValue;
        this.my.Init();
      }

      public long Value
      {
        get
        {
          return this.my.value;
        }
        set
        {
          long svalue = value;
          // Clamped against the maximum first and then the minimum, so if the minimum exceeds the
          // maximum the minimum wins.
          if (svalue > this.my.maximum)
          {
            svalue = this.my.maximum;
          }
          if (svalue < this.my.minimum)
          {
            svalue = this.my.minimum;
          }

          this.my.value = svalue;
          // true lets ReflectValue stop the stopwatch once the bar is complete.
          this.ReflectValue(true);
        }
      }

      /// <summary>
      /// Same clamping as Value, but completion does not stop the stopwatch.
      /// </summary>
      public long ValueForExport
      {
        get
        {
          return this.my.value;
        }
        set
        {
          long svalue = value;
          if (svalue > this.my.maximum)
          {
            svalue = this.my.maximum;
          }
          if (svalue < this.my.minimum)
          {
            svalue = this.my.minimum;
          }

          this.my.value = svalue;
          this.ReflectValue(false);
        }
      }

      public long Maximum
      {
        get
        {
          return this.my.maximum;
        }
        set
        {
          long svalue = value;
          // Zero or negative becomes 100, which keeps Percent from dividing by zero.
          if (0 >= svalue)
          {
            svalue = 100;
          }
          this.my.maximum = svalue;
        }
      }

      public long Minimum
      {
        get
        {
          return this.my.minimum;
        }
        set
        {
          // Negative becomes 0.
          long svalue = value;
          if (0 > svalue)
          {
            svalue = 0;
          }
          this.my.minimum = svalue;
        }
      }



      public int Percent
      {
        get
        {
          // Integer division happens before the cast, so the percent is truncated: value 199 of
          // maximum 200 gives 99.
          int result = (int)(double)(Value * 100 / Maximum);
          return result;
        }
        set
        {
          // Clamped to 0..100 then scaled with integer division: maximum 300 at 33 percent gives
          // 99.
          int pct = Math.Min(Math.Max(value, 0), 100);
          long svalue = this.Maximum * pct / 100;
          this.Value = svalue;
        }
      }

      public int PercentForExport
      {
        get
        {
          int result = (int)(double)(Value * 100 / Maximum);
          return result;
        }
        set
        {
          int pct = Math.Min(Math.Max(value, 0), 100);
          long svalue = this.Maximum * pct / 100;
          this.ValueForExport = svalue;
        }
      }

      public bool Complete
      {
        get
        {
          bool result = false;
          // Mainループの性質上、Value>Maximumとなり、Percentが100にならず、完了しなかったことが原因
          // 値を一致させた。
          if (this.my.maximum <= this.my.value)
          {
            result = true;
          }

          return result;
        }
      }


      public bool timerNonStopMode
      {
        get
        {
          return this.my.timerNonStopMode;
        }
        set
        {
          this.my.timerNonStopMode = value;
        }
      }


      public string Time
      {
        get
        {
          // First eight characters of the elapsed span, hh:mm:ss while under one day.
          return this.my.swTime.Elapsed.ToString().Substring(0, 8);
        }
      }


      /// <summary>
      /// Resets all state, including a new stopwatch, and pushes the default 0..100 range with
      /// value 0 to the bar.
      /// </summary>
      public void Clear()
      {
        this.my.Init();

        if (this.api_SetPrgBarValueMinMax != null)
        {
          this.api_SetPrgBarValueMinMax(this.key, 0, 100, 0);
        }
      }

      private void ReflectValue(bool stopFlag)
      {
        // The bar always receives a percent, not the raw value, so its scale is 0..100 whatever
        // Maximum is.
        int percent = Percent;
        if (this.api_SetPrgBarValue != null)
        {
          this.api_SetPrgBarValue(this.key, percent);
        }
        if (Complete == true)
        {
          if (stopFlag == true)
          {
            TimeStop();
          }
        }
      }

      public void TimeStart()
      {
        this.my.swTime.Start();
      }

      public void TimeStop()
      {
        // Ignored in non-stop mode, so the elapsed time keeps growing after completion.
        if (this.my.timerNonStopMode == true)
        {
          return;
        }
        this.my.swTime.Stop();
      }
    }
    #endregion

    #region クラス　Parameter
    /// <summary>
    /// Flags choosing which bars, timers and labels the controller builds, plus the bar delegates
    /// used when no UI API is given.
    /// </summary>
    public class Parameter
    {
      #region プロパティ
      public bool IndividualProgressBar { get; set; }
      public bool AllProgressBar { get; set; }
      public bool IndividualTimeLabel { get; set; }
      public bool IndividualTimeLabelCell { get; set; }
      public bool AllTimeLabel { get; set; }
      public bool IndividualTimer { get; set; }
      public bool AllTimer { get; set; }
      /// <summary>
      /// Public field; the factory presets leave it false.
      /// </summary>
      public bool timerNonStopModeAll;
      public bool ProgressView_TimeOne_Tick { get; set; }
      /// <summary>
      /// Interval in milliseconds for the overall timer.
      /// </summary>
      public int ProgressView_TimeAllInterval { get; set; }
      
      public apiSetPrgBarValueMinMax api_SetPrgBar1ValueMinMax { get; set; }
      public apiSetPrgBarValue api_SetPrgBar1Value { get; set; }
      public apiSetPrgBarValueMinMax api_SetPrgBar2ValueMinMax { get; set; }
      public apiSetPrgBarValue api_SetPrgBar2Value { get; set; }
      #endregion

      #region ロジック
      /// <summary>
      /// Individual timing needs both the timer and the label flag.
      /// </summary>
      public bool HasIndividualTimer()
      {
        // タイマープログレスバーが非使用
        if (this.IndividualTimer == false)
        {
          return false;
        }
        if (this.IndividualTimeLabel == false)
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Either label variant counts.
      /// </summary>
      public bool HasIndividualTimerLabel()
      {
        // タイマープログレスバーが非使用
        if (this.IndividualTimeLabel == false && this.IndividualTimeLabelCell == false)
        {
          return false;
        }
        return true;
      }

      public bool HasAllTimer()
      {
        return this.AllTimer;
      }

      public bool HasAllTimerLabel()
      {
        // タイマープログレスバーが非使用
        if (this.AllTimeLabel == false)
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// Because HasIndividualTimer already requires IndividualTimeLabel, this is true exactly when
      /// IndividualTimer and IndividualTimeLabel are both set.
      /// </summary>
      public bool IsIndividualTimerTickUsed()
      {
        // タイマープログレスバーが非使用
        if (HasIndividualTimer() == false)
        {
          return false;
        }
        if (HasIndividualTimerLabel() == false)
        {
          return false;
        }
        return true;
      }

      /// <summary>
      /// True when AllTimer and AllTimeLabel are both set.
      /// </summary>
      public bool IsAllTimerTickUsed()
      {
        // タイマープログレスバーが非使用
        if (HasAllTimer() == false)
        {
          return false;
        }
        if (HasAllTimerLabel() == false)
        {
          return false;
        }
        return true;
      }
      #endregion
    }
    #endregion
  }

  #region クラス `PrgMainArgs`
  /// <summary>
  /// Passed to the main handler; forwards Canceled and the write-only Progress and ProgressAll to
  /// the controller behind the interface.
  /// </summary>
  public class PrgMainArgs
  {
    private ProgressController_PrgMainArgs_IF prgCtrlMainArgsIF;

    public PrgMainArgs(object obj)
    {
      // The object must implement ProgressController_PrgMainArgs_IF or the cast throws
      // InvalidCastException.
      this.prgCtrlMainArgsIF = (ProgressController_PrgMainArgs_IF)obj;
    }


    public bool Canceled
    {
      get
      {
        return prgCtrlMainArgsIF.IF_PrgMainArgs_Canceled();
      }
    }

    public int Progress
    {
      set
      {
        prgCtrlMainArgsIF.IF_PrgMainArgs_Progress(value);
      }
    }

    public int ProgressAll
    {
      set
      {
        prgCtrlMainArgsIF.IF_PrgMainArgs_ProgressAll(value);
      }
    }

    /// <summary>
    /// バックグラウド実行に用いるオブジェクトから変更できる値(フィード＆状態)をセット
    /// </summary>
    public class PrgInfo
    {
      /// <summary>
      /// Report tag: 0 for individual progress, 1 for overall; ProgressChanged reads only this
      /// field.
      /// </summary>
      public int no = 1;
      public string msg = string.Empty;

      public PrgInfo(int no)
      {
        this.no = no;
        this.msg = string.Empty;
      }

      public PrgInfo(int no, string msg)
      {
        this.no = no;
        this.msg = msg;
      }
    }

  }
  #endregion

  #region クラス `PrgCancelArgs`
  public class PrgCancelArgs
  {
    /// <summary>
    /// The controller puts its processing-not-complete flag here, boxed as a bool.
    /// </summary>
    public object obj;

    public PrgCancelArgs(object obj)
    {
      this.obj = obj;
    }
  }
  #endregion
}
