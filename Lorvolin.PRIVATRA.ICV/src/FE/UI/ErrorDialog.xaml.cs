/*
 * A modal message dialog. The static Show call builds a dialog and styles it through ChangeStyle
 * and the ErrorDialogViewModel. It then passes the dialog to FEUICommonData.ShowModalDialog and
 * pumps dispatcher events until a button sets Result or the window is no longer visible. Button
 * presses arrive in OnViewNotify as a "ButtonClick" notification; NoClose decides whether the
 * window closes itself or leaves that to ButtonClicked subscribers. Two constructor overloads add
 * a progress bar or an elapsed-time counter driven by a one-second DispatcherTimer. A Stopwatch
 * started when the window first becomes visible holds a close that goes through the Closing
 * handler until about one second of visibility has passed.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE.UI;
using Lorvolin.PRIVATRA.ICV.SDK;

using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.Util;


using System.Threading;
using System.Windows.Threading;
using System.Diagnostics;
using System.Windows.Media.Animation;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    [ParentView("ErrorDialog")]
    [ViewModel("Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel.ErrorDialogViewModel")]
    [System.Reflection.Obfuscation(ApplyToMembers = true,Exclude = false, Feature = "-constants")]
    public partial class ErrorDialog : DialogViewBase, IBroadcastEventHandler, IErrorDialog
    {
        #region Delegate / Enum
        /// <summary>
        /// When NoClose is set, a handler returning true lets the dialog close; returning false
        /// keeps it open.
        /// </summary>
        public delegate bool ButtonClickedEventHander(ErrorDialogResult result);
        /// <summary>
        /// Receives this window plus the param and id most recently stored by SetVPUErrorParam.
        /// </summary>
        public delegate void VPUButtonClickedEventHander(Window form, string param, int id);
        public delegate void WindowClosedEventHandler();

        public enum Buttons : int
        {
            None = 0,
            OK = 1,
            Cancel = 2,
            OKCancel = 3,
            YesNo = 4,
            YesNoCancel = 5,
        }

        /// <summary>
        /// None means no choice has been made yet: ShowDialog keeps waiting while Result is None,
        /// and returns ForceClose if the window stops being visible with Result still None.
        /// </summary>
        public enum ErrorDialogResult : int
        {
            None = 0,
            ForceClose = 1,
            OK = 2,
            Cancel = 3,
            Yes = 4,
            No = 5,
            AllYes = 6,
            AllNo = 7,
        }
        #endregion

        #region Event
        public event WindowClosedEventHandler WindowClosed;
        public event ButtonClickedEventHander ButtonClicked;
        public event VPUButtonClickedEventHander VPUButtonClicked;
        #endregion

        #region Field
        /// <summary>
        /// This field belongs to each instance, so every dialog keeps its own counter. The
        /// elapsed-time constructor sets it to its start value.
        /// </summary>
        private int elapsedSeconds;
        /// <summary>
        /// Created only by the elapsed-time constructor and null otherwise; the Closing and Closed
        /// handlers both stop it and set it back to null.
        /// </summary>
        private DispatcherTimer progressTimer;
        private int vpuId;
        private const int CLOSE_WAIT_MSEC = 1000;
        /// <summary>
        /// Created the first time the window becomes visible. Null means no close wait remains,
        /// because the Closing and Closed handlers null it after use.
        /// </summary>
        private Stopwatch closeWaitTimer;
        #endregion

        #region Properity
        public bool TopVisibleMode
        {
            get;
            set;
        }
        private bool noClose = false;
        /// <summary>
        /// False means a button press closes the window at once. True means it closes only when a
        /// ButtonClicked handler returns true. ShowDialog sets it to true and closes the window
        /// itself.
        /// </summary>
        public bool NoClose
        {
            get { return noClose; }
            set { noClose = value; }
        }

        private ErrorDialogResult result = ErrorDialogResult.None;
        /// <summary>
        /// Written by OnViewNotify and reset to None by ShowDialog, whose wait loop polls it.
        /// </summary>
        public ErrorDialogResult Result
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// The result whose button receives focus through the view model's SetFocus; the
        /// four-argument Show passes No.
        /// </summary>
        public ErrorDialogResult DefaultDialogResult
        {
            get;
            set;
        }
        #endregion

        #region IErrorDialog
        /// <summary>
        /// Ignores its arguments and always reports success.
        /// </summary>
        public bool SetState(FEDef.State state, params object[] param)
        {
            return true;
        }
        public void DefaultFocus()
        {

        }
        #endregion

        #region Broadcast Event
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            // Only day/night changes are handled; every other broadcast type is ignored.
            switch (type)
            {
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangeDayNightView();
                    break;
            }
        }
        #endregion


        #region Constructor
        public ErrorDialog()
        {
            InitializeComponent();

            // In the designer, the constructor stops here, so no broadcast registration, view
            // model or colors are set up.
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                return;
            }
            FEUICommonData.BroadcastHandlerAdd(BroadcastEvent);


            TopVisibleMode = false;

            DefaultDialogResult = ErrorDialogResult.None;
            // A DataContext that is already set is kept. Later code reads it with "as
            // ErrorDialogViewModel", so a different type gives null there.
            if (DataContext == null)
            {
                DataContext = new ErrorDialogViewModel(this);
            }
            InitialResource();

            // Both optional panels start hidden; the overloads below reveal only the one they use.
            this.ProgressBarGrid.Visibility = Visibility.Hidden;
            this.ElapsedTimeGrid.Visibility = Visibility.Hidden;
        }
        public ErrorDialog(string title, string msg, Buttons button, MessageBoxImage icon)
            : this()
        {
            ChangeStyle(title, msg, button, icon);
        }
        public ErrorDialog(string title, string msg, Buttons button, MessageBoxImage icon, bool isMarquee, int progressMax)
            : this()
        {
            // The bar starts at 0 with progressMax as its maximum; isMarquee is passed straight to
            // the view model.
            ProgressBarGrid.Visibility = Visibility.Visible;
            (DataContext as ErrorDialogViewModel).SetProgressBar(0, progressMax, isMarquee);
            ChangeStyle(title, msg, button, icon);
        }

        public ErrorDialog(string title, string msg, Buttons button, MessageBoxImage icon, int elapsedTimeDefault)
            : this()
        {
            this.ElapsedTimeGrid.Visibility = Visibility.Visible;
            // The count continues from this start value. With elapsedTimeDefault 30, the first
            // tick shows 31 and the next 32.
            elapsedSeconds = elapsedTimeDefault;
            (DataContext as ErrorDialogViewModel).SetElapsedTime(elapsedTimeDefault);
            // A DispatcherTimer raises Tick on the dispatcher thread, so the handler can touch
            // DataContext directly.
            progressTimer = new DispatcherTimer();
            progressTimer.Interval = TimeSpan.FromSeconds(1);
            progressTimer.Tick += new EventHandler(progressTimer_Tick);
            progressTimer.Start();
            ChangeStyle(title, msg, button, icon);
        }

        #endregion

        #region ViewBase ページ遷移処理
        /// <summary>
        /// ViewNotifyEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public override void OnViewNotify(Navigator sender, ViewNotifyEventArgs args)
        {
            if (args.Msg == "ButtonClick")
            {
                // Expects Paramters to be an object[] whose first element is an ErrorDialogResult.
                ErrorDialogResult rtn = (ErrorDialogResult)((object[])args.Paramters)[0];
                result = rtn;
                // Only OK maps to true; Cancel, Yes, No, AllYes and AllNo all give false.
                DialogResult = (rtn == ErrorDialogResult.OK);

                // The VPU handler runs at most once, because it is cleared after the call and
                // later clicks find it null.
                if (VPUButtonClicked != null)
                {
                    VPUButtonClicked(this, vpuParam, vpuId);
                    VPUButtonClicked = null;
                }
                if (noClose != true)
                {
                    // Detaching the Closing handler means a button-driven close skips the
                    // close-wait loop. The timer is still stopped in the Closed handler. It is
                    // re-attached right after so any other close still runs the loop.
                    Closing -= ErrorDialog_FormClosing;
                    Close();
                    Closing += ErrorDialog_FormClosing;
                }
                else
                {
                    // With no subscriber or a false return the window stays open. Result is
                    // already recorded, though, so a ShowDialog wait loop still ends and closes
                    // the dialog through CloseModalDialog.
                    if (ButtonClicked != null && ButtonClicked(rtn) == true)
                    {
                        Closing -= ErrorDialog_FormClosing;
                        Close();
                        Closing += ErrorDialog_FormClosing;
                    }
                }
            }
        }
        #endregion

        #region Event

        private void ErrorDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Stops the elapsed-time timer first so no tick runs during the wait. If the stopwatch is
        /// running, the handler then spins until 1000 ms have passed since the window first became
        /// visible. For example, a window visible for 300 ms is held about 700 ms more. Exceptions
        /// are swallowed, and the finally block always clears the stopwatch, so a later close does
        /// not wait again.
        /// </summary>
        private void ErrorDialog_FormClosing(object sender, CancelEventArgs e)
        {
            if (progressTimer != null)
            {
                this.progressTimer.IsEnabled = false;
                this.progressTimer.Tick -= new System.EventHandler(progressTimer_Tick);
                progressTimer = null;
            }

            try
            {
                if (closeWaitTimer != null && closeWaitTimer.IsRunning)
                {
                    while (closeWaitTimer.ElapsedMilliseconds <= 1000)
                    {
                        // The wait keeps calling WPFUtil.DoEvents in a tight loop instead of
                        // sleeping.
                        WPFUtil.DoEvents();
                    }
                }
            }
            catch
            {
                // catch but no handling
            }
            finally
            {
                if (closeWaitTimer != null)
                {
                    closeWaitTimer.Stop();
                    closeWaitTimer = null;
                }
            }
        }

        /// <summary>
        /// The Closing handler can be detached during a button-driven close, so this handler
        /// repeats the timer and stopwatch cleanup. It unregisters from broadcasts before raising
        /// WindowClosed.
        /// </summary>
        private void ErrorDialog_Closed(object sender, EventArgs e)
        {
            FEUICommonData.BroadcastHandlerRemove(BroadcastEvent);
            if (progressTimer != null)
            {
                this.progressTimer.IsEnabled = false;
                this.progressTimer.Tick -= new System.EventHandler(progressTimer_Tick);
                progressTimer = null;
            }
            if (closeWaitTimer != null)
            {
                closeWaitTimer.Stop();
                closeWaitTimer = null;
            }
            if (WindowClosed != null)
            {
                WindowClosed();
            }
        }

        /// <summary>
        /// InitialResource()
        /// </summary>
        private void InitialResource()
        {
            setColor();
        }

        /// <summary>
        /// Reads the colors from the "ErrorDialog.*" resource keys; ChangeDayNightView calls this
        /// again, so new brushes are built on every day/night switch.
        /// </summary>
        private void setColor()
        {
            this.Background = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Back"));
            dialogMessage.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            elapsedTimeLabel.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
            elapsedTime.Foreground = new SolidColorBrush(ICVResource.GetColor("ErrorDialog.Text"));
        }
        #endregion

        #region StaticMethod

        #region ShowDialog
        /// <summary>
        /// メッセージダイアログの表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <param name="defaultFocus">アクティブにする場所</param>
        /// 
        /// <returns></returns>
        public static ErrorDialogResult Show(string title, string msg, Buttons button, MessageBoxImage icon, ErrorDialogResult defaultFocus)
        {
            // Each call builds a new dialog instance.
            return ShowDialog(new ErrorDialog(), title, msg, button, icon, defaultFocus);
        }

        /// <summary>
        /// メッセージダイアログの表示本体
        /// </summary>
        /// <param name="dialog"></param>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <param name="defaultFocus"></param>
        /// <returns></returns>
        protected static ErrorDialogResult ShowDialog(ErrorDialog dialog, string title, string msg, Buttons button, MessageBoxImage icon, ErrorDialogResult defaultFocus)
        {
            dialog.ChangeStyle(title, msg, button, icon);
            // The dialog is centered on screen only when FEUICommonData.IsMainShow is false;
            // otherwise the window's own startup location is kept.
            if (FEUICommonData.IsMainShow == false)
            {
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            dialog.Result = ErrorDialogResult.None;
            // The dialog does not close itself on a button press; the loop below notices Result
            // and CloseModalDialog closes it.
            dialog.NoClose = true;
            dialog.DefaultDialogResult = defaultFocus;
            dialog.ActiveFocus();

            FEUICommonData.ShowModalDialog(dialog, FEDef.ModalDialogCloseFlag.Always);
            // Waits by pumping events with a 1 ms sleep. It exits when a button sets Result or
            // when the window's Visibility is no longer Visible.
            while (dialog != null && dialog.Visibility == System.Windows.Visibility.Visible && dialog.Result == ErrorDialogResult.None)
            {
                WPFUtil.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            // If the window stopped being visible without a button choice, ForceClose is returned
            // instead of None.
            if (dialog == null || dialog.Result == ErrorDialogResult.None)
            {
                FEUICommonData.CloseModalDialog(dialog);
                return ErrorDialogResult.ForceClose;
            }
            else
            {
                FEUICommonData.CloseModalDialog(dialog);
                return dialog.Result;
            }
        }

        /// <summary>
        /// メッセージダイアログの表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="msg">メッセージ</param>
        /// <param name="button">ボタン</param>
        /// <param name="icon">アイコン</param>
        /// <returns></returns>
        public static ErrorDialogResult Show(string title, string msg, Buttons button, MessageBoxImage icon)
        {
            // Gives default focus to the No button.
            return Show(title, msg, button, icon, ErrorDialogResult.No);
        }
        #endregion
        #endregion

        /// <summary>
        /// ユーザー設定
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        public void ChangeStyle(string title, string msg, Buttons button, MessageBoxImage icon)
        {
            // The template is applied first so template parts exist for ChangePropertyInTemplate
            // and the focus call.
            ApplyTemplate();
            this.Title = title;
            dialogMessage.Text = msg;

            // Requires DataContext to be an ErrorDialogViewModel; otherwise vm is null and the
            // next line throws.
            ErrorDialogViewModel vm = DataContext as ErrorDialogViewModel;
            vm.IconImage = icon;
            vm.ButtonType = button;
            if (Template != null)
            {
                vm.ChangePropertyInTemplate();
            }

            ActiveFocus();


            // Runs only once the window has been laid out, so when a dialog that is already shown
            // is restyled. It switches to manual sizing, nudges Width by plus and minus 0.5, then
            // restores SizeToContent and Width and forces a layout pass.
            if (this.ActualWidth > 0)
            {
                //actualwidthを大きくする
                SizeToContent tmpSizeToContent = this.SizeToContent;
                Double tmpWidth = this.Width;
                this.SizeToContent = SizeToContent.Manual;
                this.Width = this.ActualWidth + 0.5;
                this.Width = this.ActualWidth - 0.5;
                this.SizeToContent = tmpSizeToContent;
                this.Width = tmpWidth;
                this.UpdateLayout();
                this.Activate();
            }
        }

        /// <summary>
        /// ダイアログ表示直後のフォーカス位置を変える
        /// </summary>
        public void ActiveFocus()
        {
            // Does nothing until the template is applied, which is why it is called again from
            // ChangeStyle, ShowDialog and ContentRendered, while OnApplyTemplate calls SetFocus
            // itself.
            ErrorDialogViewModel vm = DataContext as ErrorDialogViewModel;

            if (vm != null && Template != null)
            {
                vm.SetFocus(DefaultDialogResult);
            }

        }
        private string vpuParam = "";
        /// <summary>
        /// The stored param and id are passed to VPUButtonClicked on the next button press;
        /// vpuParam is empty until this is called.
        /// </summary>
        public void SetVPUErrorParam(string param, int id)
        {
            this.vpuId = id;
            this.vpuParam = param;
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            // エラーダイアログが閉じた後に（閉じるとき）にエラーが発生する可能性があるため
            if (!this.progressTimer.IsEnabled)
            {
                return;
            }

            // Counts up by one per tick from the start value given to the constructor.
            elapsedSeconds++;
            try
            {
                ((ErrorDialogViewModel)DataContext).UpdateElapsedTime(elapsedSeconds);
            }
            catch (Exception ex)
            {
                // A failed view model update is only logged, and the timer keeps ticking.
                ICVApplication.AppLogger.Error(ex.Message);
            }
        }

        public void ChangeDayNightView()
        {
            // Colors are refreshed first, then the view model, then the template properties once
            // the template is applied.
            InitialResource();
            ErrorDialogViewModel _vm = DataContext as ErrorDialogViewModel;
            _vm.ChangeDayNightView();
            ApplyTemplate();
            if (Template != null)
            {
                _vm.ChangePropertyInTemplate();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Template parts exist only from this point, so focus and template properties are
            // applied here as well as in ChangeStyle.
            ChangeTemplateResource();
            ErrorDialogViewModel vm = DataContext as ErrorDialogViewModel;
            if (vm != null && Template != null)
            {
                vm.SetFocus(DefaultDialogResult);
                vm.ChangePropertyInTemplate();
            }
        }

        private void ErrorDialog_ContentRendered(object sender, EventArgs e)
        {
            // Sets focus again after the first render, when the template is sure to be applied.
            ActiveFocus();
        }

        private void ErrorDialog_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The stopwatch is created only on the first change to visible; later hide and
                // show cycles do not restart it until a close handler clears it.
                if (e.Property.Name == "IsVisible"
                    && ((bool)e.NewValue) == true
                    && closeWaitTimer == null)
                {
                    closeWaitTimer = new Stopwatch();
                    closeWaitTimer.Start();
                }
            }
            catch
            {
                // catch but no handling
            }
        }

    }
}
