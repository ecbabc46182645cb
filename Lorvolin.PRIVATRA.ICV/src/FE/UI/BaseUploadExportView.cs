/*
 * Provides the shared base for a WPF export/upload screen. It wires load, visibility and
 * enabled-change handlers and a two-second progress timer, and it runs styling passes that walk
 * the view's logical children to set fonts, button visibility and colors from ICVResource. On load
 * the steps run in a fixed order: resources, fonts, button visibility, EnableControl, button
 * faces, images, then colors. Export start, stop, progress and column lookup are virtual methods
 * that throw in this class, so a derived view overrides them; the button handlers and the timer
 * tick call them and log any exception message. Static helpers format elapsed time and file sizes,
 * and the nested AvFileSet holds one recording's files in lowercase and decides which file is
 * transferred first or last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.SDK.Common;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;

namespace Lorvolin.PRIVATRA.ICV.FE.UI
{
    /******************************************************************************/
    /// <summary>
    /// エクスポート画面基底クラス
    /// </summary>
    public class BaseUploadExportView : ControlViewBase
    {
        #region 内部定数定義
        /// <summary>
        /// States passed to SetControlStatus; the cancel handler steps through Cancelling,
        /// Cancelled and then Normal, in that order.
        /// </summary>
        protected enum ControlStatus
        {
            Init,                                       //初期
            Normal,                                     //通常
            Exporting,                                  //エクスポート中
            Cancelling,                                 //キャンセル中
            Cancelled,                                  //キャンセル済み
        }

        /// <summary>
        /// Logical grid columns; GetColmunIndex turns one into the real column index, so a derived
        /// view can lay out or omit columns without changing callers.
        /// </summary>
        protected enum ListColumn
        {
            Check,                                      //チェック
            FileName,                                   //ファイル名
            Status,                                     //ステータス
            Time,                                       //経過時間
            FileSize,                                   //ファイルサイズ
            HDDBuffered,                                //バッファ使用量
            FileCount,                                  //ファイル数
            Slot,                                       //スロット
            Classify,                                   //分類
            CaseFile,                                   //ケースファイル
        }

        /// <summary>
        /// Status values double as indexes into statusResourceList. The members before Num are the
        /// ones InitializeResources gives display text. Num_new comes last and sets the array
        /// length, so every earlier member, OffloadWait included, has a slot.
        /// </summary>
        protected enum ExportStatus
        {
            Ready,                                      //-
            Exporting,                                  //転送中
            Done,                                       //完了
            Error,                                      //エラー
            Abort,                                      //中断
            Num,                                        //ステータスの数
            /*** 以下はFE用の内部ステータス ***/
            Transferring,
            Transferred,
            Burning,
            Converting,
            Verifying,
            /*** これ以下は画面で使用しない項目 ***/
            None,                                       //なし(フォーマット等がエラー、起動中止で対応ファイルが無い等)
            /*** V04から追加 ***/
            OffloadWait,                                //オフロードを実行しようとしたが他のデバイスにより待機中(進捗表示不可)
            /*******************/
            Num_new,
        }

        protected enum ExportEventType
        {
            Start,                                      //転送開始
            End,                                        //転送終了
            FileStart,                                  //ファイル転送開始
            FileEnd,                                    //ファイル転送終了
            Error,                                      //エラー発生(理由不明)
            Abort,                                      //中止
        }
        #endregion 内部定数定義

        #region フィールド
        /// <summary>
        /// Taken from FEUICommonData in the constructor; it stays null in designer mode, which
        /// ShowControl and ChangeAutoPowerOffMode check for.
        /// </summary>
        protected IDataContainer dataContainer;                 //データコンテナ
        /// <summary>
        /// This class only passes states to SetControlStatus and leaves storing them to the
        /// override.
        /// </summary>
        protected ControlStatus controlStatus;                  //コントローラ状態 ★変数変更が必要な場合はこちら
        /// <summary>
        /// Indexed by (int)ExportStatus; only Ready through Abort are filled in
        /// InitializeResources, and the remaining slots stay null unless something else sets them.
        /// </summary>
        protected string[] statusResourceList = new string[(int)ExportStatus.Num_new]; //ステータス表示用リソースの参照リスト
        /// <summary>
        /// Opaque handle for the running export; this class itself never reads or writes it.
        /// </summary>
        public object exportHandle;                             //エクスポート処理管理パラメータ
        /// <summary>
        /// Created in the constructor with a two-second interval but not started there; each tick
        /// drives UpdateProgress.
        /// </summary>
        protected DispatcherTimer progressTimer;                //進捗表示用タイマー
        /// <summary>
        /// Indexed by the integer value of the configured power-off action in
        /// ChangeAutoPowerOffMode, so its order (close, lock, log off, standby, shutdown) must
        /// match that setting's values.
        /// </summary>
        protected string[] autoPowerOffActionResourceList;      //メッセージ「XXXXを行います」を表示する用のリソースリストA
        #endregion フィールド

        #region 呼んではいけない空メソッド（ブレークポイントの設定場所に使えるかも！）
        /// <summary>
        /// Always throws; a derived view that receives broadcasts must override this without
        /// calling the base.
        /// </summary>
        public virtual void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            throw new Exception("BaseUploadExportView:BroadcastEvent");
        }
        #endregion 呼んではいけない空メソッド（ブレークポイントの設定場所に使えるかも！）
        /******************************************************************************/
        ////<summary> コンストラクタ</summary>
        /******************************************************************************/
        public BaseUploadExportView()
        {
            //===============================================================
            //デザインモードを使用するとき以下を追加しないとエラーになる。暗黙で追加するようprefix定義
            if ((bool)System.ComponentModel.DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(System.Windows.DependencyObject)).DefaultValue)
            {
                // In the designer no data container, handlers or timer are set up, so later steps
                // that read dataContainer have to tolerate null.
                return;
            }
            //===============================================================

            //基本コンポーネント参照
            this.dataContainer = FEUICommonData.dataContainer;

            //イベントハンドラの登録
            //  Load
            this.Loaded += new RoutedEventHandler(UploadExportView_Load);

            //  VisibleChanged
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.ExportView_VisibleChanged);

            //  EnableChanged
            this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.OnEnabledChanged);

            //進捗表示用タイマーインスタンス作成
            this.progressTimer = new DispatcherTimer(DispatcherPriority.Normal);
            this.progressTimer.Interval = new TimeSpan(0, 0, 2);    //2sec
            // The tick only fires after progressTimer.Start is called somewhere; the handler also
            // ignores ticks once the timer is disabled.
            this.progressTimer.Tick += new EventHandler(this.ProgressTimer_Tick);
        }

        // クラスHDDではリストの定義を変更するので仮想メソッドとして独立させた
        protected virtual void InitializeFileListColumn()
        {
        }

        /******************************************************************************/
        ////<summary> リソースの初期化</summary>
        /******************************************************************************/
        protected virtual void InitializeResources()
        {
            // Filled on Loaded rather than in the constructor, so GetStatusText returns null if it
            // is used before the view has loaded.
            this.statusResourceList[(int)ExportStatus.Ready] =          ICVResource.GetString("ExportView.Status.Ready");
            this.statusResourceList[(int)ExportStatus.Exporting] =      ICVResource.GetString("ExportView.Status.Exporting");
            this.statusResourceList[(int)ExportStatus.Done] =           ICVResource.GetString("ExportView.Status.Done");
            this.statusResourceList[(int)ExportStatus.Error] =          ICVResource.GetString("ExportView.Status.Error");
            this.statusResourceList[(int)ExportStatus.Abort] =          ICVResource.GetString("ExportView.Status.Abort");
            // The order defines the index used by ChangeAutoPowerOffMode: index 0 is close and
            // index 4 is shutdown.
            this.autoPowerOffActionResourceList = new string[]          //✩✩✩listErrMsgTextBox_DefaultActionを切る文字列
            {
                ICVResource.GetString("ExportView.listErrMsgTextBox_DefaultAction.Close"),     //  閉じる
                ICVResource.GetString("ExportView.listErrMsgTextBox_DefaultAction.Lock"),       //  ロック
                ICVResource.GetString("ExportView.listErrMsgTextBox_DefaultAction.LogOff"),     //  ログオフ
                ICVResource.GetString("ExportView.listErrMsgTextBox_DefaultAction.StandBy"),    //  スタンバイ
                ICVResource.GetString("ExportView.listErrMsgTextBox_DefaultAction.Shutdown"),   //  シャットダウン
            };
        }

        /******************************************************************************/
        /// <summary>
        /// エクスポート画面ロード時の初期化
        /// </summary>
        /******************************************************************************/
        private void UploadExportView_Load(object sender, EventArgs e)
        {
            //リソース関連の初期化
            this.InitializeResources();

            //フォント関連の初期化
            this.SetFont(this);

            //コントローラの初期表示
            this.ShowControl(this);

            //コントローラの初期設定
            this.EnableControl();

            //ボタン画像設定
            this.SetButtonFace();

            //画像のロード
            this.LoadImages();

            //コントローラの色設定
            this.SetColor(this);
        }

        /******************************************************************************/
        /// <summary>
        /// ExportView画面Visibleイベント処理
        /// </summary>
        /******************************************************************************/
        protected virtual void ExportView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /******************************************************************************/
        /// <summary>
        /// EXPORTタブ表示選択イベント処理
        /// </summary>
        /******************************************************************************/
        protected void OnEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //可視状態のみ処理
            if(Visibility.Visible == this.Visibility) {
                // Re-evaluates control enablement whenever IsEnabled flips. The check reads the
                // Visibility property, so a view set to Visible inside a hidden parent still
                // updates.
                this.EnableControl();
            }
        }

        /******************************************************************************/
        /// <summary>
        /// フォント設定
        /// </summary>
        /******************************************************************************/
        private void SetFont(UserControl control)
        {
            // The fallback of 11 is kept when the DefaultFontButtonSize resource is missing or not
            // a number, because the parse exception is swallowed.
            float fontSize = 11;
            try
            {
                fontSize = float.Parse(ICVResource.GetString("DefaultFontButtonSize"));
            }
            catch
            { }
            if (control != null)
            {
                // Only FocusButton controls among the logical children get the size; other
                // controls keep their own font.
                WpfUtil.OperateLogicalChildren(control,
                ctl =>
                {
                    FocusButton button = ctl as FocusButton;
                    if (button != null)
                    {
                        button.FontSize = fontSize;
                    }
                });
            }
        }

        /******************************************************************************/
        /// <summary>
        /// 画面操作ボタン表示設定
        /// </summary>
        /******************************************************************************/
        protected virtual void ShowControl(UserControl control)
        {
            // Null only in designer mode, where the constructor returned early.
            if (this.dataContainer == null)
            {
                return;
            }

            //==============================
            //コントロールが無い場合エラー防止
            if (control == null)
            {
                return;
            }
            //==============================

            bool show = true;

            // Every Button among the logical children is made visible; show is fixed at true, so
            // nothing is collapsed here.
            WpfUtil.OperateLogicalChildren(control,
                ctl =>
                {
                    Button button = ctl as Button;
                    if (button != null)
                    {
                        show = true;        //いつも表示
                        
                        button.Visibility = ((show) ? Visibility.Visible : Visibility.Collapsed);
                    }
                });
        }

        /// <summary>
        /// Hook for derived views; both the load sequence and ChangeButtonImageDayNight call it
        /// before LoadImages and SetColor.
        /// </summary>
        protected virtual void SetButtonFace()
        {
        }

        /// <summary>
        /// Runs after SetButtonFace and before SetColor, both on load and in the day/night refresh.
        /// </summary>
        protected virtual void LoadImages()
        {
        }
        /******************************************************************************/
        /// <summary>
        /// コントローラ色設定
        /// </summary>
        /******************************************************************************/
        protected virtual void SetColor(UserControl control)
        {
            //コントロール、フォント、背景色、枠色等の設定
            this.Background = new SolidColorBrush(ICVResource.GetColor("PropertyView.SubViewBg"));

            //グループ表示域
            Color bgColor = ICVResource.GetColor("OfficerInfoSubView.ControlBg");
            Color titleColor = ICVResource.GetColor("PropertyView.LabelText");
            Color textColor = ICVResource.GetColor("OfficerInfoSubView.ControlText");

            //==============================
            //コントロールが無い場合エラー防止
            if (control == null)
            {
                // The view's own background is already set at this point, so a null control still
                // recolors the view itself.
                return;
            }
            //==============================

            WpfUtil.OperateLogicalChildren(control,
                ctl =>
                {
                                // Each cast is tested independently, so a control is styled by
                                // every branch whose type it matches.
                                ProgressBar progressBar = ctl as ProgressBar;
                    if (progressBar != null)
                    {
                        progressBar.Background = new SolidColorBrush(bgColor);
                    }

                    // Enabled and disabled header and grid brushes come from separate resource
                    // keys. Cells, grid and text share bgColor and textColor, and the horizontal
                    // scroll bar is hidden.
                    DataGridViewEx2 dataGridView = ctl as DataGridViewEx2;
                    if (dataGridView != null)
                    {
                        dataGridView.EnableHeaderBackground = new SolidColorBrush(ICVResource.GetColor("ExportView.ControlHeader"));
                        dataGridView.DisableHeaderBackground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlDisableBg"));
                        dataGridView.EnableHeaderForeground = new SolidColorBrush(textColor);
                        dataGridView.DisableHeaderForeground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlDisableText"));
                        dataGridView.CellBackground = new SolidColorBrush(bgColor);
                        dataGridView.CellForeground = new SolidColorBrush(textColor);
                        dataGridView.VerticalGridLinesBrush = new SolidColorBrush(ICVResource.GetColor("ExportView.ControlBgHighlight"));
                        dataGridView.HorizontalGridLinesBrush = new SolidColorBrush(ICVResource.GetColor("ExportView.ControlBgHighlight"));
                        dataGridView.Background = new SolidColorBrush(bgColor);
                        dataGridView.DisableGridBackground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlDisableBg"));
                        dataGridView.Foreground = new SolidColorBrush(textColor);
                        dataGridView.DisableGridForeground = new SolidColorBrush(ICVResource.GetColor("OfficerInfoSubView.ControlDisableText"));
                        dataGridView.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Hidden;
                    }

                    // The enabled and disabled states get the same colors, so text boxes look
                    // unchanged when disabled.
                    TextBoxEx textBoxEx = ctl as TextBoxEx;
                    if (textBoxEx != null)
                    {
                        textBoxEx.BackColorInDisabled = new SolidColorBrush(bgColor);
                        textBoxEx.BackColorInEnabled = new SolidColorBrush(bgColor);
                        textBoxEx.ForeColorInDisabled = new SolidColorBrush(textColor);
                        textBoxEx.ForeColorInEnabled = new SolidColorBrush(textColor);
                    }

                    GroupBoxEx groupBoxEx = ctl as GroupBoxEx;
                    if (groupBoxEx != null)
                    {
                        groupBoxEx.Foreground = new SolidColorBrush(titleColor);
                        groupBoxEx.LineColorInShaded = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxShadeLine"));
                        groupBoxEx.LineColorInHighlighted = new SolidColorBrush(ICVResource.GetColor("PropertyView.GroupBoxHighlightLine"));
                    }

                    System.Windows.Controls.CheckBox checkBox = ctl as System.Windows.Controls.CheckBox;
                    if (checkBox != null)
                    {
                        checkBox.Foreground = new SolidColorBrush(textColor);
                    }

                    // Button text colors come from the ButtonText keys, not from textColor.
                    FocusButton button = ctl as FocusButton;
                    if (button != null)
                    {
                        button.Foreground = new SolidColorBrush(ICVResource.GetColor("ButtonText"));
                        button.DisableTextColor = new SolidColorBrush(ICVResource.GetColor("ButtonDisableText"));
                    }
                });
        }

        /// <summary>
        /// ボタンの画像と色を設定
        /// </summary>
        protected void ChangeButtonImageDayNight()
        {
            // Repeats the last three load steps in the same order, so a change of image set or
            // color scheme in the resources takes effect without reloading the view.
            this.SetButtonFace();
            this.LoadImages();
            // Passing this view applies the background and recolors the child controls as well.
            this.SetColor(this);
        }

        /******************************************************************************/
        /// <summary>
        /// コントローラ状態設定
        /// </summary>
        /******************************************************************************/
        protected virtual void SetControlStatus(ControlStatus stat)
        {
        }

        /******************************************************************************/
        /// <summary>
        /// コントローラ設定
        /// </summary>
        /******************************************************************************/
        protected virtual void EnableControl()
        {
        }

        /******************************************************************************/
        /// <summary>
        /// エクスポート開始ボタン押下イベント処理
        /// </summary>
        /******************************************************************************/
        protected virtual void StartButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The bool returned by StartExport is ignored. Any exception, including the one
                // the base StartExport throws when it is not overridden, is only logged by its
                // message.
                this.StartExport();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
            }
        }

        /******************************************************************************/
        /// <summary>
        /// エクスポートキャンセルボタン押下イベント処理
        /// </summary>
        /******************************************************************************/
        protected virtual void CancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancelling is set before StopExport so the override can show the in-progress
                // state while it stops.
                this.SetControlStatus(ControlStatus.Cancelling);

                this.StopExport();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
            }
            finally
            {
                // Runs even when StopExport throws, so the view always passes through Cancelled
                // and ends in Normal.
                this.SetControlStatus(ControlStatus.Cancelled);

                this.SetControlStatus(ControlStatus.Normal);
            }
        }

        /******************************************************************************/
        /// <summary>
        /// エクスポート画面進捗表示タイマー処理
        /// </summary>
        /******************************************************************************/
        protected void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Skips the update once the timer has been stopped, so UpdateProgress runs only while
            // progress display is active.
            if (!this.progressTimer.IsEnabled)
            {
                //念のため
                return;
            }

            try
            {
                // Errors are logged and the timer keeps running, so a failing update is tried
                // again on the next two-second tick.
                UpdateProgress();
            }
            catch (Exception ex)
            {
                ICVApplication.AppLogger.Error(ex.Message);
            }
        }

        /// <summary>
        /// StartExport, StopExport and UpdateProgress all throw in this class; a derived view must
        /// override each one that its buttons or timer can reach.
        /// </summary>
        protected virtual bool StartExport()
        {
            throw new Exception("BaseUploadExportView:StartExport");
        }

        protected virtual bool StopExport()
        {
            throw new Exception("BaseUploadExportView:StopExport");
        }

        protected virtual void UpdateProgress()
        {
            throw new Exception("BaseUploadExportView:UpdateProgress");
        }

        protected virtual void ChangeAutoPowerOffMode()
        {
            // Returns without touching the message or the controls when no settings are available.
            if ((this.dataContainer == null)) return;
            ConfigApplication prms = dataContainer.ApplicationSettings;
            if ((prms == null)) return;
            const string resMsg = "ExportView.listErrMsgTextBox_AutoPowerOff";
            const string resCancelMsg = "ExportView.listErrMsgTextBox_AutoPowerOffCancel";

            // Any failure while building or showing the text, such as an Action value outside the
            // list, is swallowed, and the message is left as it was.
            try
            {
                string str;
                // Example: with AutoPowerOffMode on and an Action whose integer value is 1, the
                // second list entry (lock) is formatted into the placeholder of the message
                // resource.
                if (dataContainer.AutoPowerOffMode)
                {
                    //「XXXXを行います」の「XXXX」を表示するまで文字を切る。
                    str = string.Format(ICVResource.GetString(resMsg), autoPowerOffActionResourceList[(int)prms.Action]);
                }
                else
                {
                    //「自動オフを中止しました
                    str = ICVResource.GetString(resCancelMsg);
                }
                SetListErrMsgTextBox(str);
            }
            catch
            {
            }
            // Runs even after a swallowed error, so the controls are re-evaluated whether or not
            // the message was updated.
            EnableControl();
        }

        /******************************************************************************/
        /// <summary>
        /// リストエラーメッセージ表示メソッド
        /// </summary>
        /******************************************************************************/
        protected virtual void SetListErrMsgTextBox(string str)
        {
        }

        /******************************************************************************/
        /// <summary>
        /// データグリッドのカラム index取得
        /// </summary>
        /// <param name="col">取得カラム：ListColumn</param>
        /// <returns>カラムインデックス</returns>
        /******************************************************************************/
        protected virtual int GetColmunIndex(ListColumn col)
        {
            // A derived view must override this with its own column layout; the base has no layout
            // and throws.
            throw new Exception("BaseUploadExportView:GetColmunIndex");
        }

        /******************************************************************************/
        /// <summary>
        /// 文字取得メソッド
        /// </summary>
        /// <param name="stat">取得ステータス：ExportStatus</param>
        /// <returns>ステータス文字</returns>
        /******************************************************************************/
        protected string GetStatusText(ExportStatus stat)
        {
            // The cast is used directly as the index: a value below Num_new reads its slot, which
            // is null for any status that InitializeResources does not fill.
            return this.statusResourceList[(int)stat];
        }

        /******************************************************************************/
        /// <summary>
        /// 経過時間文字取得メソッド
        /// </summary>
        /// <param name="secTotal">表示するファイルすべての経過時間(秒単位)</param>
        /// <returns>経過時間文字</returns>
        /******************************************************************************/
        protected static string GetTimeText(int secTotal)
        {
            // Example: 3725 seconds becomes 1 hour, 2 minutes and 5 seconds and prints as
            // 01:02:05.
            TimeSpan ts = new TimeSpan(0, 0, secTotal);
            return GetTimeText(ts);
        }

        protected static string GetTimeText(TimeSpan ts)
        {
            // Negative spans print as 00:00:00.
            if (ts < TimeSpan.Zero)
            {
                ts = TimeSpan.Zero;
            }
            else if (0 < ts.Days)
            {
                // Only hours, minutes and seconds are printed, so a span of a day or more is
                // clamped rather than wrapped. For example, 90000 seconds (one day and one hour)
                // prints as 23:59:59.
                ts = new TimeSpan(23, 59, 59);
            }

            // Fractions of a second are dropped because only the whole Seconds component is
            // formatted.
            return string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes,
                ts.Seconds);
        }

        /******************************************************************************/
        /// <summary>
        /// ファイルサイズ文字取得メソッド
        /// </summary>
        /// <param name="size">ファイルサイズ(byte)</param>
        /// <returns>ファイルサイズ文字(XXX.XXKB,XXX.XXMB,XXX.XXXGB,XXX.XXXTB)</returns>
        /******************************************************************************/
        protected static string GetFileSizeText(long size)
        {
            // Negative sizes give an empty string.
            if (size < 0)
            {
                return string.Empty;
            }

            // KB is the smallest unit, so a size under 1024 bytes still prints in KB; 500 bytes is
            // 0.488 KB, shown as 0.4KB.
            string unit = "KB";
            double dSize = (double)size / 1024;
            // Each step divides by 1024 again while the value is at least 1024: 1572864 bytes is
            // 1536 KB, then 1.5 MB, printed as 1.5MB. There is no unit above TB, so 2048 TB prints
            // as 2048.0TB.
            if (1024 <= dSize)
            {
                unit = "MB";
                dSize /= 1024;
            }
            if (1024 <= dSize)
            {
                unit = "GB";
                dSize /= 1024;
            }
            if (1024 <= dSize)
            {
                unit = "TB";
                dSize /= 1024;
            }

            // The value is floored to one decimal before formatting, so it truncates instead of
            // rounding: 1023.99 KB shows as 1023.9KB, not 1024.0KB. The decimal separator follows
            // the current culture.
            return string.Format("{0:f1}{1}", System.Math.Floor(dSize * (double)10) / (double)10, unit);
        }


        /// <summary>
        /// Builds the slot column text from getSlotString; a recording with no stored-device bits
        /// gives an empty string before the divide type is checked.
        /// </summary>
        protected string getDisplaySlot(AvFileSet contents)
        {
            string[] slots = this.getSlotString(contents);
            if (null == slots || 0 == slots.Length) return String.Empty;

            if (DividedType.Normal == contents.DividedType)
            {
                // For an undivided recording only the first slot is shown, and the Slot1 name
                // itself is hidden. With both device bits set this returns empty; with only bit 2
                // set it returns the Slot2 name.
                if (ICVResource.GetString("UploadView.Slot.Slot1") == slots[0]) return String.Empty;
                return slots[0];
            }
            else if (DividedType.DividedVPU == contents.DividedType
                  || DividedType.DividedMediaLocation == contents.DividedType)
            {
                // Example: DividedVPU with only bit 2 set gives the lack-device name and the Slot2
                // name, joined by the separator resource.
                return String.Join(ICVResource.GetString("UploadView.Slot.Separator"), slots);
            }
            // Any other DividedType with at least one slot throws, so a new divide type needs its
            // own branch here.
            throw new InvalidOperationException("Unsupported DividedType/StoredDevice");
        }

        /// <summary>
        /// Bit 1 of StoredDevice maps to Slot1 and bit 2 to Slot2, with Slot1 first. For DividedVPU
        /// each present device adds a lack-device marker beside it: after Slot1 and before Slot2.
        /// Both bits under DividedVPU give Slot1, lack, lack, Slot2; both bits under
        /// DividedMediaLocation give Slot1, Slot2.
        /// </summary>
        private string[] getSlotString(AvFileSet contents)
        {
            string lackslotname = ICVResource.GetString("UploadView.Slot.LackDevice");
            List<string> slots = new List<string>();
            if (1 == (1 & (int)contents.StoredDevice))
            {
                slots.Add(ICVResource.GetString("UploadView.Slot.Slot1"));
                if (DividedType.DividedVPU == contents.DividedType)
                {
                    //例：
                    //メディア→未接続スロット,内蔵HDD
                    slots.Add(lackslotname);
                }
            }

            if (2 == (2 & (int)contents.StoredDevice))
            {
                //例：
                //分割時：メディア→未接続スロット,内蔵HDD
                if (DividedType.DividedVPU == contents.DividedType)
                {
                    slots.Add(lackslotname);
                }
                //↑※このスロット文字列がDevice1かDevice2かで変わるので要注意。

                slots.Add(ICVResource.GetString("UploadView.Slot.Slot2"));
            }

            return slots.ToArray();
        }

        /******************************************************************************/
        /// <summary>
        /// 分類とケースファイル情報取得
        /// </summary>
        /// <param name="file">AV、メタ、ブックマークファイル群</param>
        /// <param name="classify">分類</param>
        /// <param name="caseFile">ケースファイル</param>
        /******************************************************************************/
        protected void GetClassifyCaseFileInfo(AvFileSet file, out string classify, out string caseFile)
        {
            // Both outputs stay null whenever the lookup cannot run: no shared view functions, or
            // no file name to look up.
            classify = null;
            caseFile = null;
            if (FEUICommonData.viewFunctions == null)
            {
                return;
            }

            string bkmkOrAv = null;
            // On VPU type Ver30 and later, the bookmark file identifies the recording. Earlier
            // versions use the first AV file instead.
            if (VpuType.Ver30 <= dataContainer.VpuVersion)
            {
                bkmkOrAv = file.BookmarkFile;
            }
            else
            {
                bkmkOrAv = file.AvFile;
            }
            // The single-file constructors store an absent file as an empty string, and AvFile is
            // null when the AV list is empty; both cases end here with null outputs.
            if (string.IsNullOrEmpty(bkmkOrAv))
            {
                return;
            }

            // The name passed here is already lowercased by AvFileSet.
            FEUICommonData.viewFunctions.GetClassifyCaseFileInfo(bkmkOrAv, out classify, out caseFile);
        }
        /******************************************************************************/
        /// <summary>
        /// ツールチップ表示確認
        /// </summary>
        /// <returns>true:有効/false:表示しない</returns>
        /******************************************************************************/
        protected bool IsShowToolTip()
        {
            //Ver.3,4,5で表示する。
            if (VpuType.Ver20 > dataContainer.VpuVersion)
            {
                // Tooltips are off for VPU versions older than Ver20 and on for Ver20 and every
                // later version.
                return false;
            }
            return true;
        }

        #region 内部クラス
        /// <summary>
        /// Groups the files of one recording. Stored names are lowercased, and IsFirstFile and
        /// IsLastFile lowercase their argument before comparing. The transfer order assumed
        /// throughout is AV files, meta files, bookmark, then the first and second
        /// restoration-failure files; ToList, IsFirstFile and IsLastFile all follow it.
        /// </summary>
        protected class AvFileSet
        {
            #region フィールド・プロパティ
            /// <summary>
            /// Row display text, exposed through Text and set only by the constructors.
            /// </summary>
            protected string dtText = null;
            protected List<String> avFileList = new List<String>();
            protected List<String> metaFileList = new List<String>();
            protected string bookmarkFile = null;
            protected string failedFile1 = null;
            protected string failedFile2 = null;
            protected string localAVGFile = null;
            /// <summary>
            /// Left at its enum's zero value unless the StreamFiles constructor or the DividedType
            /// setter assigns it.
            /// </summary>
            protected DividedType devidedType;
            protected DeviceNumber storedDevice;
            #endregion

            #region プロパティ
            public string Text { get { return this.dtText; } }

            /// <summary>
            /// A null list reads as a new empty list; adding to that returned list stores nothing
            /// in this set.
            /// </summary>
            public List<string> AvFileList { get { return this.avFileList ?? new List<string>(); } }
            public string AvFile
            {
                get
                {
                    // Null when the list is empty. The single-file constructors store an empty
                    // string rather than leaving the list empty, so in that case this returns an
                    // empty string.
                    if (AvFileList.Count <= 0) return null;
                    return AvFileList[0];
                }
            }
            public List<string> MetaFileList { get { return this.metaFileList ?? new List<string>(); } }
            public string MetaFile
            {
                get
                {
                    if (MetaFileList.Count <= 0) return null;
                    return MetaFileList[0];
                }
            }
            public string BookmarkFile { get { return this.bookmarkFile; } }
            public string FailedFile1 { get { return this.failedFile1; } }
            public string FailedFile2 { get { return this.failedFile2; } }

            /// <summary>
            /// Example: AV "a", no meta, bookmark "b" and no failure files gives 1 + 0 + 1 + 0 + 0
            /// = 2, because empty placeholders are not counted.
            /// </summary>
            public int TotalFileCount
            {
                get
                {
                    //AV+Meta+Bookmark+Failedのファイル総数。
                    return this.AvFileList.Count(item => !string.IsNullOrEmpty(item))
                           + this.MetaFileList.Count(item => !string.IsNullOrEmpty(item))
                           + (string.IsNullOrEmpty(this.BookmarkFile) ? 0 : 1)
                           + (string.IsNullOrEmpty(this.FailedFile1) ? 0 : 1)
                           + (string.IsNullOrEmpty(this.FailedFile2) ? 0 : 1);
                }
            }
            public DividedType DividedType { get { return this.devidedType; } set { this.devidedType = value; } }
            public DeviceNumber StoredDevice { get { return this.storedDevice; } set { this.storedDevice = value; } }
            /// <summary>
            /// Every constructor sets this to an empty string; otherwise only this setter changes
            /// it.
            /// </summary>
            public string LocalAVGFile { get { return localAVGFile; } set { localAVGFile = value; } }
            #endregion

            #region コンストラクタ
            /// <summary>
            /// Single-file form; DividedType and StoredDevice stay at their zero values.
            /// </summary>
            public AvFileSet(string text, string av, string meta, string bookmark, string failed1, string failed2)
            {
                this.dtText = text;
                this.setFiles(av, meta, bookmark, failed1, failed2);
                localAVGFile = "";
            }

            public AvFileSet(string text, List<string> avlist, List<string> metalist, string bookmark, string failed1,
                             string failed2)
            {
                this.dtText = text;
                this.setFiles(avlist, metalist, bookmark, failed1, failed2);
                localAVGFile = "";
            }

            /// <summary>
            /// Only this form copies DividedType and StoredDevice from the source.
            /// </summary>
            public AvFileSet(string text, StreamFiles file)
            {
                this.dtText = text;
                this.setFiles(file);
                localAVGFile = "";
            }
            #endregion

            /// <summary>
            /// Reuses the list overload, so the StreamList and MetaList entries are lowercased into
            /// new lists.
            /// </summary>
            protected void setFiles(StreamFiles file)
            {
                this.setFiles(file.StreamList, file.MetaList, file.BookmarkFile, file.RestorationFailFile1, file.RestorationFailFile2);
                this.devidedType = file.DividedType;
                this.storedDevice = file.StoredDevice;
            }

            /// <summary>
            /// An absent AV or meta name becomes a one-entry list holding an empty string, and
            /// absent single names become empty strings, never null.
            /// </summary>
            protected void setFiles(string av, string meta, string bookmark, string failed1, string failed2)
            {
                //全て小文字化：Metaは無くても小文字化で初期化してしまう・・・１件削除したほうがすっきりする？
                this.avFileList = !String.IsNullOrEmpty(av)
                                      ? new List<string>() {av.ToLower()}
                                      : new List<string>() {String.Empty};
                this.metaFileList = !String.IsNullOrEmpty(meta)
                                        ? new List<string>() {meta.ToLower()}
                                        : new List<string>() {String.Empty};
                this.bookmarkFile = string.IsNullOrEmpty(bookmark) ? string.Empty : bookmark.ToLower();
                this.failedFile1 = string.IsNullOrEmpty(failed1) ? string.Empty : failed1.ToLower();
                this.failedFile2 = string.IsNullOrEmpty(failed2) ? string.Empty : failed2.ToLower();
            }

            /// <summary>
            /// The incoming lists are replaced with lowercased copies, so later changes to the
            /// caller's lists do not reach this set. A null list stays null, and the properties
            /// read it as empty; null entries are kept as null.
            /// </summary>
            protected void setFiles(List<string> avlist, List<string> metalist, string bookmark, string failed1,
                                    string failed2)
            {
                this.avFileList = avlist;
                this.metaFileList = metalist;
                this.bookmarkFile = string.IsNullOrEmpty(bookmark) ? string.Empty : bookmark.ToLower();
                this.failedFile1 = string.IsNullOrEmpty(failed1) ? string.Empty : failed1.ToLower();
                this.failedFile2 = string.IsNullOrEmpty(failed2) ? string.Empty : failed2.ToLower();

                //全て小文字化：Metaは無くても小文字化で初期化してしまう・・・１件削除したほうがすっきりする？
                if (null != this.avFileList)
                {
                    this.avFileList = this.avFileList.ConvertAll(item => item == null ? null : item.ToLower());
                }
                if (null != this.metaFileList)
                {
                    this.metaFileList = this.metaFileList.ConvertAll(item => item == null ? null : item.ToLower());
                }
            }

            /// <summary>
            /// Returns the non-empty names in transfer order; empty placeholders and null entries
            /// are skipped.
            /// </summary>
            public List<string> ToList()
            {
                List<string> result = new List<string>();
                foreach (var item in this.AvFileList)
                {
                    if (!String.IsNullOrEmpty(item))
                    {
                        result.Add(item);
                    }
                }
                foreach (var item in this.MetaFileList)
                {
                    if (!String.IsNullOrEmpty(item))
                    {
                        result.Add(item);
                    }
                }
                if (!String.IsNullOrEmpty(this.bookmarkFile))
                {
                    result.Add(this.bookmarkFile);
                }
                if (!String.IsNullOrEmpty(this.failedFile1))
                {
                    result.Add(this.failedFile1);
                }
                if (!String.IsNullOrEmpty(this.failedFile2))
                {
                    result.Add(this.failedFile2);
                }

                return result;
            }

            //最初に転送するファイル？
            public bool IsFirstFile(string file)
            {
                if (String.IsNullOrEmpty(file)) return false;

                // Lowercased to match the stored names.
                file = file.ToLower();

                //AVファイル群で一番最初を検索。一番最初ならtrue
                if (0 == (this.AvFileList.FindIndex(item => { return item.Equals(file); })))
                {
                    return true;
                }
                // Once AV files exist only the first AV entry can be first, so any other name is
                // rejected here.
                if (0 < this.AvFileList.Count) return false;

                //Metaファイル群で一番最初を検索。一番最初ならtrue
                if (0 == (this.MetaFileList.FindIndex(item => { return item.Equals(file); })))
                {
                    return true;
                }
                // The same rule applies to meta files when there are no AV entries.
                if (0 < this.MetaFileList.Count) return false;

                // With no AV or meta entries, the first non-empty name among the bookmark, failure
                // file 1 and failure file 2 is first. For example, an empty bookmark and failure
                // file 1 "f1" make "F1" first after lowercasing.
                if (!string.IsNullOrEmpty(this.bookmarkFile) && this.bookmarkFile.Equals(file)) return true;
                if (string.IsNullOrEmpty(this.bookmarkFile) && !string.IsNullOrEmpty(this.failedFile1) && this.failedFile1.Equals(file)) return true;
                if (string.IsNullOrEmpty(this.bookmarkFile) && string.IsNullOrEmpty(this.failedFile1) && !string.IsNullOrEmpty(this.failedFile2) && this.failedFile2.Equals(file)) return true;

                return false;
            }

            //最後に転送するファイル？
            public bool IsLastFile(string file)
            {
                if (String.IsNullOrEmpty(file)) return false;

                file = file.ToLower();

                //最後のファイルを判定
                if (!string.IsNullOrEmpty(this.failedFile2) && this.failedFile2 == file) return true;
                // Checks run in reverse transfer order: failure file 2, then failure file 1, then
                // the bookmark, each only when every later one is empty.
                if (string.IsNullOrEmpty(this.failedFile2) && !string.IsNullOrEmpty(this.failedFile1) && this.failedFile1 == file) return true;
                if (string.IsNullOrEmpty(this.failedFile2) && string.IsNullOrEmpty(this.failedFile1) && !string.IsNullOrEmpty(this.bookmarkFile) && this.bookmarkFile == file) return true;
                // If any of those three exists, the name did not match the last of them, so it is
                // not last.
                if (!string.IsNullOrEmpty(this.failedFile2) || !string.IsNullOrEmpty(this.failedFile1) || !string.IsNullOrEmpty(this.bookmarkFile)) return false;

                //Metaファイル群のうち最後を検索。一番最後ならtrue
                if ((this.MetaFileList.Count - 1) == (this.MetaFileList.FindLastIndex(item => { return item.Equals(file); }
                    )))
                {
                    return true;
                }
                // Any non-empty meta name means the last meta entry is the last file, so AV files
                // are not considered. Example: AV "a1", "a2" with meta holding only an empty
                // placeholder gives no meta match and no real meta name, then "a2" sits at the
                // last AV index 1 and is last.
                if (this.MetaFileList.Exists(item => !string.IsNullOrEmpty(item))) return false;

                //AVファイル群のうち最後を検索。一番最後ならtrue
                if ((this.AvFileList.Count - 1) == (this.AvFileList.FindLastIndex(item => { return item.Equals(file); })))
                {
                    return true;
                }

                return false;
            }
        }
        #endregion 内部クラス
    }
}
