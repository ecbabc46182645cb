/*
 * Code-behind for the archive playback operation panel: a file list, audio mute buttons and, in AV
 * viewer mode, OSD and image correction check boxes. The constructor loads images, button faces,
 * list colors and resource text, then subscribes BroadcastEvent to the shared broadcast handler.
 * BroadcastEvent routes day/night changes, main view closing, internal mode changes and key
 * assignment changes to the matching private method. Most state lives in the
 * FEArchiveOperationCtrlViewModel taken from DataContext. The goUpdatePlayFileListFlag field links
 * two steps: ChangeInternalMode sets it when the archive screen is entered, and the next time the
 * control becomes visible the visibility handler clears it and rebuilds the play file list through
 * the view model.
 */
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.APL.UI.ViewModel;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.WPF.CustomControl;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Lorvolin.PRIVATRA.ICV.APL.UI
{
    /// <summary>
    /// FEArchiveOperationCtrl.xaml の相互作用ロジック
    /// </summary>
    public partial class FEArchiveOperationCtrl : ControlViewBase
    {
        /// <summary>
        /// 再生ファイルリスト更新要求フラグ
        /// </summary>
        private bool goUpdatePlayFileListFlag;

        #region Method

        /// <summary>
        /// Transition by double-clicking is unexpectedly detected, and it may be necessary to avoid it suppressed.
        /// </summary>
        public bool enableVisibleChange { get; set; }

        /// <summary>
        /// ArchiveOperationViewコンストラクタ
        /// </summary>
        public FEArchiveOperationCtrl()
        {
            // InitializeComponent has to run first, because every later step reads named XAML
            // elements such as fileListBox, topBack and the mute buttons.
            this.InitializeComponent();

            // デザイナー表示用：この下は処理を行わないよう変更

            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                // In the designer, nothing below runs: no resources are loaded and no broadcast
                // handler is added. enableVisibleChange also stays false, so the visibility
                // handler returns at once there.
                return;
            }
            // Visiblee文を制御できる様にする
            this.enableVisibleChange = true;

            // error.logを排除するとき
            LoadImages();

            // SetButtonFace reads FEUICommonData.dataContainer.VpuVersion without a null check, so
            // the data container must already exist when this control is constructed.
            SetButtonFace();
            // Setting the Color
            this.setColor();
            // リソース情報初期化
            initializeResoruces();

            // From this point on, BroadcastEvent receives the shared UI events. The finalizer
            // removes the same handler.
            FEUICommonData.BroadcastHandlerAdd(this.BroadcastEvent);
        }

        /// <summary>
        /// ArchiveOperationViewデストラクタ
        /// </summary>
        ~FEArchiveOperationCtrl()
        {
            FEUICommonData.BroadcastHandlerRemove(this.BroadcastEvent);
        }

        /// <summary>
        /// 他クラスでイベントが発生したときに呼び出されるメソッド
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="type">通知内容の種類</param>
        /// <param name="param">引数</param>
        public void BroadcastEvent(object sender, BroadcastEventType type, params object[] param)
        {
            //データコンテナが作成できていない場合は実行しない
            if (FEUICommonData.dataContainer == null)
            {
                // Events that arrive before the data container exists are dropped rather than
                // queued, so their effects do not happen later either.
                return;
            }

            // Any other event type falls through the switch and is ignored.
            switch (type)
            {
                // 昼夜モードの変更時のイベント
                case BroadcastEventType.ChangedDayNightViewType:
                    ChangeButtonImageDayNight();
                    break;
                // メイン画面が閉じられようとしている時に発行されるイベント
                case BroadcastEventType.ClosingMainView:
                    ClosingMainView();
                    break;
                // 内部モード (Live/Archive/Wipe/Upload) が切り替わったときのイベント
                case BroadcastEventType.ChangeInternalMode:
                    // reload stays false unless exactly one parameter is sent. That parameter must
                    // be a bool, or the cast throws. For example, param {true} gives reload true
                    // and skips resetting the view model defaults, while an empty param array
                    // gives false and resets them.
                    bool reload = false;
                    if (param.Length == 1)
                    {
                        reload = (bool)param[0];
                    }
                    ChangeInternalMode(reload);
                    break;
                // A key assignment change only reloads the button images; colors and the view
                // model are left alone.
                case BroadcastEventType.CHANGE_SDK_MODE_KEY_ASSIGN:
                    SetButtonFace();
                    break;
            }
        }

        /// <summary>
        /// リソース情報初期化
        /// </summary>
        private void initializeResoruces()
        {
            // The OSD and image correction captions are set only in AV viewer mode; otherwise the
            // text from the XAML is kept.
            if (FEUICommonData.isAVViewer)
            {
                // OSDチェックボタンの初期化処理
                this.datetimecboxText.Text = ICVResource.GetString("IDS_OSD_CHECK1");
                this.triggercboxText.Text = ICVResource.GetString("IDS_OSD_CHECK2");
                this.vehicleidcboxText.Text = ICVResource.GetString("IDS_OSD_CHECK3");
                this.officerIdcboxText.Text = ICVResource.GetString("IDS_OSD_CHECK4");
                this.cameraidcboxText.Text = ICVResource.GetString("IDS_OSD_CHECK5");

                this.stabilizecboxAVVText.Text = ICVResource.GetString("ArchiveOperationCtrl.Stabilize_CheckBox");
                // インテグレーションでは画像補正メニューを変更するため現状の文言では共用できない.
                this.noisereductioncboxAVVText.Text = "Noise Reduction";
            }
        }
        #endregion Method
        #region private Method

        /// <summary>
        /// 画像ロード
        /// </summary>
        private void LoadImages()
        {
            ((this.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("BackCenter");
            ((this.topBack.Background) as ImageBrush).ImageSource = ICVResource.GetBitmapSource("LiveOperationView_TopBack");
            // The file list box reloads its own images too, so a day/night change reaches it
            // through this call.
            this.fileListBox.LoadImages();
        }

        /// <summary>
        /// ボタン画像位置セット
        /// </summary>
        private void SetButtonFace()
        {
            // Classify
            this.classifyButton.LoadBitmapSource("LiveBaseOperationSubView.Classify");

            // Bookmark
            this.bookmarkButton.LoadBitmapSource("LiveBaseOperationSubView_Bookmark");

            // Snapshot
            this.snapshotButton.LoadBitmapSource("LiveBaseOperationSubView_Snapshot");

            // AudioButton ON Audio1
            this.audio1MuteButton.LoadBitmapSource("AudioOperationSubView_Audio1");

            // AudioButton ON Audio2
            this.audio2MuteButton.LoadBitmapSource("AudioOperationSubView_Audio2");

            // AudioButton ON Audio3
            if (FEUICommonData.dataContainer.VpuVersion <= FESDK.VpuType.Ver30)
            {
                //AudioButton ON Audio3
                this.audio3MuteButton.LoadBitmapSource("AudioOperationSubView_Audio3");
            }
            else
            {
                // Only VPUs newer than Ver30 get this image on the third audio button. Ver30
                // itself passes the <= test above and keeps the Audio3 image.
                this.audio3MuteButton.LoadBitmapSource("AudioOperationSubView.AudioChangeInCarV25");
            }

            // AudioButton ON Audio4
            this.audio4MuteButton.LoadBitmapSource("AudioOperationSubView_Audio4");

            // AudioButton ON Audio5
            this.camAudio1MuteButton.LoadBitmapSource("AudioOperationSubView.CamAudio1");

            // AudioButton ON Audio6
            this.camAudio2MuteButton.LoadBitmapSource("AudioOperationSubView.CamAudio2");

            // AudioButton ON Audio7
            this.camAudio3MuteButton.LoadBitmapSource("AudioOperationSubView.CamAudio3");

            // AudioButton ON Audio8
            this.camAudio4MuteButton.LoadBitmapSource("AudioOperationSubView.CamAudio4");

            //全てミュート
            this.muteAllButton.LoadBitmapSource("ArchiveOperationView.MuteAll");

            //全てミュートオフ
            this.unmuteAllButton.LoadBitmapSource("ArchiveOperationView.UnmuteAll");

            // This uses the same AV viewer condition as initializeResoruces. Every OSD check box
            // gets the same four image keys, with the Off image passed in both the second and
            // fourth positions.
            if (FEUICommonData.isAVViewer)
            {
                // チェックボタンの背景設定
                // Date and Time
                this.datetimecbox.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                // Trigger
                this.triggercbox.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                // Vehicle ID
                this.vehicleidcbox.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                // OfficerID
                this.officerIDcbox.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                // CameraID
                this.cameraidcbox.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                //Stabilize
                this.stabilizecboxAVV.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");

                //Noise Reduction
                this.noisereductioncboxAVV.LoadBitmapSource("ArchiveOperationView.OSDButtonBack_On",
                                                "ArchiveOperationView.OSDButtonBack_Off",
                                                "ArchiveOperationView.OSDButtonBack2_On",
                                                "ArchiveOperationView.OSDButtonBack_Off");
            }

        }

        /// <summary>
        /// 配色設定
        /// </summary>
        private void setColor()
        {
            // The recursive walk starts at this control, so every element in its logical tree is
            // visited.
            setColor(this);
        }

        /// <summary>
        /// 配色設定
        /// </summary>
        /// <param name="obj">親オブジェクト</param>
        private void setColor(DependencyObject obj)
        {
            try
            {
                //子要素探索
                foreach (Object child in LogicalTreeHelper.GetChildren(obj))
                {
                    // Children that are not DependencyObjects are skipped. The walk recurses
                    // before it checks the type, so ListBoxEx2 controls nested at any depth are
                    // recolored.
                    if (child is DependencyObject)
                    {
                        //再帰処理
                        setColor((DependencyObject)child);

                        #region control
                        //ListBoxEx
                        if (child is ListBoxEx2)
                        {
                            ListBoxEx2 ctl = (child as ListBoxEx2);

                            // New brushes are built on every call. ChangeButtonImageDayNight runs
                            // this walk again, so each rerun replaces the list colors.
                            ctl.Foreground = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlNormalText"));
                            ctl.Background = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                            ctl.SelectTextColor = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlSelectText"));
                            // The disabled background uses the same ControlBg color as the normal
                            // background.
                            ctl.BackColorInDisabled = new SolidColorBrush(ICVResource.GetColor("ArchiveOperationView.ControlBg"));
                        }

                        #endregion
                    }
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Transition by double-clicking is unexpectedly detected, and it may be necessary to avoid it suppressed.
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void ArchiveOperationView_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Do not control Visiblee let
            if (!this.enableVisibleChange)
            {
                // enableVisibleChange is set to true only after the constructor's design-mode
                // check, so this handler does nothing until then.
                return;
            }
            if (this.Visibility != Visibility.Visible)
            {
                // Work is done only when the control is both Visible and changing to visible.
                // Hiding it, or any change while it is not Visible, returns here.
                return;
            }
            if (!(bool)e.NewValue)
            {
                return;
            }

            // error.logを排除するとき
            LoadImages();

            // Images and button faces are reloaded every time the panel is shown, not only when a
            // file list refresh is pending.
            SetButtonFace();

            // キー操作で変更されている可能性のある再生ファイルリストを更新
            if (goUpdatePlayFileListFlag)
            {
                // 更新済み
                goUpdatePlayFileListFlag = false;
                // 再生ファイルリストを更新
                var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
                // The flag has already been cleared at this point. If DataContext is not the view
                // model, the pending refresh is not tried again on a later show.
                if (vm != null)
                {
                    WPFUtil.DoEvents();
                    vm.UpdatePlayFileList(false, true);
                    vm.EnableControl();
                    vm.ShowControl();
                }
            }
        }

        /// <summary>
        /// 昼夜モード変更時処理
        /// </summary>
        private void ChangeButtonImageDayNight()
        {
            // error.logを排除するとき
            LoadImages();

            SetButtonFace();

            // コントロールの色変更関数を呼び出して配色を設定する
            this.setColor();

            // After the control's own images and colors are refreshed, the view model is asked to
            // swap its day/night images as well.
            var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
            if (vm != null)
            {
                vm.ChangeButtonImageDayNight();
            }
        }

        /// <summary>
        /// 内部モードが切り替わったときの処理（アーカイブ画面に入った時の処理）
        /// </summary>
        /// <param name="reload">メニュー呼び出し時以外のアーカイブ画面表示で呼ばれたか</param>
        private void ChangeInternalMode(bool reload)
        {
            // The two if blocks use opposite conditions on the same values, so one path handles
            // entering ARCHIVE mode without the BWC USB view and the other handles every other
            // case.
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE && !FEUICommonData.dataContainer.BwcUsbModeVisible)
            {
                var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
                if (vm != null)
                {
                    // アーカイブ画面に入った直後は、メニュー起動でのアーカイブ画面への遷移だけ
                    // ファイル選択値を保存して処理を行う
                    this.goUpdatePlayFileListFlag = true;

                    // When reload is false, the view model's default values are reset. When reload
                    // is true, the current selection state is kept.
                    if (!reload)
                    {
                        // アーカイブ画面に入った時の処理
                        vm.setDefaultValue(false);
                    }

                    // The view model's button faces, enabled state and visibility are refreshed
                    // now. The file list itself is rebuilt later, when the control becomes visible
                    // and the flag is consumed.
                    vm.SetButtonFace();

                    vm.EnableControl();
                    vm.ShowControl();
                }
            }

            // Unlike the block above, this path casts DataContext without a null check, so
            // DataContext must be a FEArchiveOperationCtrlViewModel whenever the mode leaves
            // ARCHIVE or the BWC USB view is visible.
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE
                || FEUICommonData.dataContainer.BwcUsbModeVisible)
            {
                // アーカイブ択1以外に出る時再データ選択状態フラグ生成
                (this.DataContext as FEArchiveOperationCtrlViewModel).ClearPlayFileList();
            }
        }

        /// <summary>
        /// ファイルリスト変更時イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void FileListBox_SelectedValueChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 選択したファイルのインデックスを渡したアイテム上に持ってくる
            this.fileListBox.ScrollIntoView(this.fileListBox.SelectedItem);

            // アーカイブファイル動作コントロールのViewModelを呼び出す
            var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
            // The list scrolls to the new selection whether or not a view model is present; only
            // the view model notification depends on it.
            if (vm != null)
            {
                vm.SelectedValueChanged();
            }
        }

        /// <summary>
        /// ファイルリストエントリー実行イベント
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void FileListBox_DoubleClick(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // アーカイブファイル動作コントロールのViewModelを呼び出す
            var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
            if (vm != null)
            {
                // The view model records the chosen file before playback is started.
                vm.SelectFile();
            }

            // Play is called even when DataContext is not the view model, in which case no file
            // selection was recorded first.
            FEUICommonData.viewFunctions.Play();
        }

        /// <summary>
        /// ライブ画面が閉じられようとしている時の処理
        /// </summary>
        private void ClosingMainView()
        {
            // アーカイブファイル動作コントロールのViewModelを呼び出す
            var vm = this.DataContext as FEArchiveOperationCtrlViewModel;
            if (vm != null)
            {
                // When the main view closes, the view model is asked to save its last state.
                // Nothing is saved if DataContext is not the view model.
                vm.SetLastMemory();
            }
        }
        #endregion private Method
    }
}
