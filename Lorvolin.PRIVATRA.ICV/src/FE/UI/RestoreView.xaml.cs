/*
 * Runs a restore and shows its progress. The Start button asks viewFunctions to start a restore.
 * RestoreInfo broadcasts then carry a result code and an optional percent, which NotifyRestoring
 * turns into internal events that RestoreEvent applies to the progress bar and state label.
 * controlStatus (Init, Restoring, Normal) is the state EnableControl reads to enable the Start and
 * Cancel buttons. Entering RESTORE display mode resets to Init, and leaving that mode or hiding
 * the view stops any running restore.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.SDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
	/// <summary>
	/// RestoreView.xaml の相互作用ロジック
	/// </summary>
	[ChildView("main", "body", "RestoreView")]
	public partial class RestoreView : ControlViewBase
	{
		#region "Class#Internal Types"

		/// <summary>
		/// Carries one restore step for RestoreEvent. An empty err on an End event means success,
		/// and progress is used only by Restoring events.
		/// </summary>
		private class RestoreEventArgs
		{
			public RestoreEventType type;
			public string err;
			public int progress;

			public RestoreEventArgs(RestoreEventType type)
			{
				this.type = type;
				this.err = string.Empty;
				this.progress = 0;
			}
			public RestoreEventArgs(RestoreEventType type, int prog)
			{
				this.type = type;
				this.err = string.Empty;
				this.progress = prog;
			}
			public RestoreEventArgs(RestoreEventType type, string err)
			{
				this.type = type;
				this.err = err;
				this.progress = 0;
			}
		}

		private enum ControlStatus
		{
			Init,
			Normal,
			Restoring,
		}

		private enum RestoreEventType
		{
			Start,
			Restoring,
			End,
		}
		#endregion //"Class#Internal Types"

		#region "Members"
		/// <summary>
		/// Never assigned before SetControl, so it starts as Init, the zero value of the enum.
		/// </summary>
		private ControlStatus controlStatus;
		#endregion //"Members"
		#region "Class#Event Function"
		/// <summary>
		/// May run on a non-UI thread depending on the broadcaster; such calls are marshalled to
		/// the Dispatcher.
		/// </summary>
		public virtual void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
		{
			// Marshals off-thread broadcasts onto the Dispatcher and returns, so state and
			// controls change only on the UI thread.
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.BeginInvoke(new Action(() => this.BroadcastEvent(sender, type, param)));
				return;
			}
			switch(type)
			{
				case BroadcastEventType.ChangedDayNightViewType:
					ChangeButtonImageDayNight();
					break;
				case BroadcastEventType.RestoreInfo:
					NotifyRestoring(param);
					break;
				// A console initialization re-evaluates which buttons are enabled under the
				// current state.
				case BroadcastEventType.ConsoleInitialize:
					EnableControl();
					break;
				case BroadcastEventType.ChangeInternalMode:
					ChangeInternalMode();
					break;
			}
		}

		#endregion //"Class#Event Function"

		#region "Class#Constructor"
		public RestoreView()
		{
			this.InitializeComponent();
			this.InitializeResource();
			// controlStatus is still Init here, so Start is enabled only if the data container
			// reports IsNeedRestore, and Cancel is disabled.
			this.EnableControl();
			this.SetButtonFace();
			this.LoadImages();
			this.SetColor();

			FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
		}
		#endregion //"Class#Constructor"
		#region "Destructor"
		~RestoreView()
		{
			FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
		}
		#endregion //"Destructor"
		#region "Class#Initialize"
		/// <summary>
		/// リソースを初期化する
		/// </summary>
		private void InitializeResource()
		{
			// Button captions reuse the ExportView string entries.
			this.startButton.Content = ICVResource.GetString("ExportView.StartButton");
			this.cancelButton.Content = ICVResource.GetString("ExportView.CancelButton");
		}
		#endregion //"Class#Initialize"
		#region "Class#Internal Methods"
		/// <summary>
		/// ボタンに絵設定する
		/// </summary>
		private void SetButtonFace()
		{
			this.startButton.LoadBitmapSource("ShortButton");
			this.cancelButton.LoadBitmapSource("ShortButton");
		}
		private void LoadImages()
		{
			this.topBackImage.ImageSource = ICVResource.GetBitmapSource("ConfigView.Top");

			// The progress bar fill is painted with a bitmap rather than a solid color.
			this.progress.Foreground = new ImageBrush(ICVResource.GetBitmapSource("PropertyView.ProgressBar"));
		}
		/// <summary>
		///	コンポーネントの色を設定する
		/// </summary>
		private void SetColor()
		{
			this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));
			this.stateLabel.Foreground = new SolidColorBrush(ICVResource.GetColor("PropertyView.LabelText"));

			this.progress.Background = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlBg"));

			this.startButton.Foreground = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
			this.startButton.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));

			this.cancelButton.Foreground = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
			this.cancelButton.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
		}
		/// <summary>
		/// コントロールの表示状態を設定する
		/// </summary>
		private void EnableControl()
		{
			// With no data container the buttons keep whatever enabled state they already have.
			if (FEUICommonData.dataContainer == null)
			{
				return;
			}

			// Rules for Start: in Init it needs IsNeedRestore, in Restoring it is off, and in
			// Normal it needs IsNeedRestore with progress below 100. After a successful restore,
			// RestoreEvent sets progress to 100 before switching to Normal, so Start stays
			// disabled.
			bool check = true;

			if (this.controlStatus == ControlStatus.Init)
			{
				if (!FEUICommonData.dataContainer.IsNeedRestore)
				{
					check = false;
				}
			}
			else if (this.controlStatus == ControlStatus.Restoring)
			{
				check = false;
			}
			else if (this.controlStatus == ControlStatus.Normal)
			{
				if (!FEUICommonData.dataContainer.IsNeedRestore || this.progress.Value == 100)
				{
					check = false;
				}
			}
			this.startButton.IsEnabled = check;

			// Cancel is enabled only while Restoring, because Init and Normal both clear it.
			check = true;
			if (this.controlStatus == ControlStatus.Init)
			{
				check = false;
			}
			else if (this.controlStatus == ControlStatus.Normal)
			{
				check = false;
			}

			this.cancelButton.IsEnabled = check;
		}
		/// <summary>
		/// ボタン画像を日中、夜間ごとに設定する
		/// </summary>
		private void ChangeButtonImageDayNight()
		{
			this.SetButtonFace();
			this.LoadImages();
			this.SetColor();
		}

		private void StartButton_Click(object sender, EventArgs e)
		{
			// On failure StartRestore has already put the error text on the label, and the status
			// is left unchanged.
			if (!this.StartRestore())
			{
				ICVApplication.AppLogger.Error("StartRestore failed");
				return;
			}
			// StartRestore has already reset the progress to 0 through a Start event, and this
			// then shows the Restoring label and enables Cancel.
			this.SetControl(ControlStatus.Restoring);
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			// The result of StopRestore is ignored. The End event carries the AbortedRestoring
			// message, so progress is not forced to 100, and Start can be enabled again in Normal
			// if a restore is still needed.
			this.StopRestore();
			this.RestoreEvent(this, new RestoreEventArgs(RestoreEventType.End, Error.CodeToMessage((int)ResultCode.AbortedRestoring)));
		}

		#endregion //"Class#Internal Methods"

		#region "Class#Control Methods"
		/// <summary>
		/// コントロールを表示状態にする
		/// </summary>
		/// <param name="stat">ControlStatus</param>
		private void SetControl(ControlStatus stat)
		{
			// The status is stored before EnableControl, because EnableControl reads it.
			this.controlStatus = stat;

			EnableControl();

			if (this.controlStatus == ControlStatus.Init)
			{
				this.stateLabel.Text = ICVResource.GetString("RestoreView.Ready");
				this.progress.Value = 0;
				return;
			}
			// Normal needs no label change here, because RestoreEvent has already set the Done or
			// error text.
			if (this.controlStatus == ControlStatus.Restoring)
			{
				this.stateLabel.Text = ICVResource.GetString("RestoreView.Restoring");
				return;
			}
		}
		#endregion //"Class#Control Methods"

		#region "Class#Public Methods"
		/// <summary>
		/// リストア開始する
		/// </summary>
		/// <returns>true OK 、false NG</returns>
		private bool StartRestore()
		{
			// Any restore in progress is stopped before a new one is requested.
			this.StopRestore();

			ResultCode ret = FEUICommonData.viewFunctions.StartRestore();
			if (ret != ResultCode.Success)
			{
				ICVApplication.AppLogger.Error(ret.ToString());
				this.stateLabel.Text = Error.CodeToMessage((int)ret);
				return false;
			}

			this.RestoreEvent(this, new RestoreEventArgs(RestoreEventType.Start));

			return true;
		}

		/// <summary>
		/// リストア中断する
		/// </summary>
		/// <returns>true OK 、false NG</returns>
		private bool StopRestore()
		{
			// Returns false without calling anything when no view functions are available.
			if (FEUICommonData.viewFunctions == null)
			{
				return false;
			}

			// When nothing is restoring there is nothing to stop, so this counts as success.
			if (!FEUICommonData.dataContainer.IsRestoring)
			{
				// リストア状態でないため中断無し
				return true;
			}

			ResultCode ret = FEUICommonData.viewFunctions.StopRestore();
			if (ret != ResultCode.Success)
			{
				ICVApplication.AppLogger.Error(ret.ToString());
				return false;
			}

			return true;
		}

		/// <summary>
		/// リストア中の通知を受け取る
		/// </summary>
		/// <param name="param">パラメータ</param>
		private void NotifyRestoring(object[] param)
		{
			if (param == null)
			{
				ICVApplication.AppLogger.Error("param is null");
				return;
			}
			// Accepts one element (a ResultCode) or two (a ResultCode and an int percent). Both
			// are unboxed with direct casts, so they must have exactly those types.
			if (param.Length != 1 && param.Length != 2)
			{
				ICVApplication.AppLogger.Error("param error");
				return;
			}

			ResultCode ret = (ResultCode)param[0];
            // A one-element notification is treated as 0 percent.
            int percent = param.Length == 2 ? (int)param[1] : 0;
            
			// Restoring at 100 percent ends the restore as a success, and below 100 it only
			// updates progress. Success is ignored, and any other code ends the restore with that
			// code's message. For example, (Restoring, 42) sets the bar to 42, and (Restoring,
			// 100) shows Done.
			switch (ret)
			{
				case ResultCode.Restoring:
					if (percent == 100)
					{
						RestoreEvent(this, new RestoreEventArgs(RestoreEventType.End));
						return;
					}
					RestoreEvent(this, new RestoreEventArgs(RestoreEventType.Restoring, percent));
					return;
				case ResultCode.Success:
					return;
				default:
					this.RestoreEvent(this, new RestoreEventArgs(RestoreEventType.End, Error.CodeToMessage((int)ret)));
					break;
			}
		}

		/// <summary>
		/// リストア中の通知を行う
		/// </summary>
		/// <argument name="sender">呼出し元</argument>
		/// <argument name="args">リストアイベントのパラメータ</argument>
		private void RestoreEvent(object sender, RestoreEventArgs args)
		{
			// All restore steps funnel through here: Start zeroes the bar, Restoring sets it to
			// the reported percent, and End settles the label and the state.
			switch (args.type)
			{
				case RestoreEventType.Start:
					{
						this.progress.Value = 0;
					}
					break;
				case RestoreEventType.Restoring:
					{
						this.progress.Value = (double)args.progress;
					}
					break;
				case RestoreEventType.End:
					{
						// An empty error means success: the label shows Done and the bar is pinned
						// at 100, which later keeps Start disabled in Normal.
						if (!string.IsNullOrEmpty(args.err))
						{
							this.stateLabel.Text = args.err;
						}
						else
						{
							this.stateLabel.Text = ICVResource.GetString("RestoreView.Done");
							this.progress.Value = 100;
						}

						// Every End, whether a success, an error or a cancel, returns to Normal,
						// which disables Cancel.
						this.SetControl(ControlStatus.Normal);
					}
					break;
			}
		}

		private void RestoreView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Becoming hidden for any reason stops a running restore.
			if (this.Visibility != Visibility.Visible)
			{
				this.Exit();
			}
		}
		/// <summary>
		/// 内蔵モードの変更を行う
		/// </summary>
		private void ChangeInternalMode()
		{
			// Entering RESTORE mode stops any restore and resets to Init (Ready label, bar at 0).
			// Any other mode only stops the restore.
			if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.RESTORE)
			{
				this.Init();
			}
			else
			{
				this.Exit();
			}
		}
		/// <summary>
		/// 初期化する
		/// </summary>
		private void Init()
		{
			// The restore is stopped before the reset, so a late progress value is not mixed into
			// the Ready state.
			this.StopRestore();
			this.SetControl(ControlStatus.Init);
		}
		/// <summary>
		/// 処理の終了を行う
		/// </summary>
		private void Exit()
		{
			this.StopRestore();
		}
		#endregion //"Class#Public Methods"
	}
}
