/*
 * Drives a property panel's row of tab buttons (MetaInfo, OfficerInfo, Status, Snapshot, Bookmark,
 * Classify, BWC) from one selected-tab string and the shared FEUICommonData state. Every tab
 * request passes through requestChangeTab into ShowControl. ShowControl first moves the selection
 * away from tabs not allowed in the current display mode or notification kind. SetButtonStatus
 * then marks the matching button pushed, visibilities and HelpKey follow from the pushed flags,
 * and ChangeSelectTab reports the final tab. EnableControl separately decides which buttons are
 * enabled, and the public notification methods rerun ShowControl, EnableControl or both. Because
 * the auto-properties raise nothing on assignment, every change reaches the view through explicit
 * RaisePropertyChanged calls.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Lorvolin.PRIVATRA.ICV.APFW.Resource;
using Lorvolin.PRIVATRA.ICV.APFW.UI;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
namespace Lorvolin.PRIVATRA.ICV.FE.UI.ViewModel
{
    /// <summary>
    /// FEプロパティ画面ビューモデルクラス
    /// </summary>
    public class FEPropertyCtrlViewModel : ViewModelBase
    {
        /// <summary>
        /// スナップショット通知ビューかどうかのフラグ
        /// </summary>
        private bool isSelectedSnapshot;
        /// <summary>
        /// Snapshot通知ビューかのプロパティ
        /// </summary>
        public bool IsSelectedSnapshot
        {
            get { return this.isSelectedSnapshot; }
            set
            {
                // Setting the flag does not reapply the tab rules; ShowControl and EnableControl
                // read it only when one of them next runs.
                this.isSelectedSnapshot = value;
                this.RaisePropertyChanged("IsSelectedSnapshot");
            }
        }
        /// <summary>
        /// BWCイベント通知ビューかどうかのフラグ
        /// </summary>
        private Boolean isSelectedBWCEvent;
        /// <summary>
        /// BWCイベント通知ビューかのプロパティ
        /// </summary>
        public bool IsSelectedBWCEvent
        {
            get { return this.isSelectedBWCEvent; }
            set
            {
                // As with the snapshot flag, the BWC rules in ShowControl and EnableControl see a
                // new value only on their next run.
                this.isSelectedBWCEvent = value;
                this.RaisePropertyChanged("IsSelectedBWCEvent");
            }
        }
        /// <summary>
        /// Returns the same flag as IsBwcUsbMode, but ShowControl raises a change notification only
        /// for IsBwcUsbMode, not for this property.
        /// </summary>
        public bool IsBwcUsbModeVisible
        {
            get { return FEUICommonData.dataContainer.BwcUsbModeVisible; }
        }
        /// <summary>
        /// Infoボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedInfo { get; set; }

        /// <summary>
        /// Infoボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledInfo { get; set; }

        /// <summary>
        /// Infoボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterInfo { get; set; }

        /// <summary>
        /// InfoボタンのToolTip
        /// </summary>
        public string InfoToolTip { get; set; }

        /// <summary>
        /// Officersボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedOfficers { get; set; }

        /// <summary>
        /// Officersボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledOfficers { get; set; }

        /// <summary>
        /// Officersボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterOfficers { get; set; }

        /// <summary>
        /// OfficersボタンのToolTip
        /// </summary>
        public string OfficersToolTip { get; set; }

        /// <summary>
        /// Statusボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedStatus { get; set; }

        /// <summary>
        /// Statusボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledStatus { get; set; }

        /// <summary>
        /// Statusボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterStatus { get; set; }

        /// <summary>
        /// Statusボタンのイメージ
        /// </summary>
        public string StatusButtonImage { get; set; }

        /// <summary>
        /// StatusのToolTip
        /// </summary>
        public string StatusToolTip { get; set; }

        /// <summary>
        /// Snapshotボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedSnapshot { get; set; }

        /// <summary>
        /// Snapshotボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledSnapshot { get; set; }

        /// <summary>
        /// Snapshotボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterSnapshot { get; set; }

        /// <summary>
        /// SnapshotボタンのToolTip
        /// </summary>
        public string SnapshotToolTip { get; set; }


        /// <summary>
        /// Bookmarkボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedBookmark { get; set; }

        /// <summary>
        /// Bookmarkボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledBookmark { get; set; }

        /// <summary>
        /// Bookmarkボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterBookmark { get; set; }

        /// <summary>
        /// BookmarkのToolTip
        /// </summary>
        public string BookmarkToolTip { get; set; }

        /// <summary>
        /// Classifyボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedClassify { get; set; }

        /// <summary>
        /// Classifyボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledClassify { get; set; }

        /// <summary>
        /// Classifyボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterClassify { get; set; }

        /// <summary>
        /// ClassifyのToolTip
        /// </summary>
        public string ClassifyToolTip { get; set; }

        /// <summary>
        /// BWCボタンのトグル状態を得るかのプロパティ
        /// </summary>
        public bool IsPushedBWC { get; set; }

        /// <summary>
        /// BWCボタンの活性制御に使用するプロパティ
        /// </summary>
        public bool IsEnabledBWC { get; set; }

        /// <summary>
        /// BWCボタンの押下時のパラメータに使用するプロパティ
        /// </summary>
        public string CommandParameterBWC { get; set; }

        /// <summary>
        /// BWCのToolTip
        /// </summary>
        public string BWCToolTip { get; set; }

        /// <summary>
        /// HelpKey
        /// </summary>
        public string HelpKey { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityInfo { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityOfficers { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityStatus { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilitySnapshot { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityBookmark { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityClassify { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityClassifyVer20 { get; set; }

        /// <summary>
        /// タブ選択状態管理のプロパティ
        /// </summary>
        public System.Windows.Visibility VisibilityBWC { get; set; }

        /// <summary>
        /// AVビューワーかどうか
        /// </summary>
        public bool IsAVViewer
        {
            get { return FEUICommonData.isAVViewer; }
        }

        public bool IsBwcUsbMode
        {
            get { return FEUICommonData.dataContainer.BwcUsbModeVisible; }
        }

        /// <summary>
        /// VPU4000かどうか
        /// </summary>
        public bool IsVPU4000
        {
            get
            {
                // True only when a data container exists, the display mode is anything but LIVE,
                // and the container reports VPU4000. ShowControl re-raises this property because
                // all three inputs live outside this class.
                if (FEUICommonData.dataContainer != null && FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE &&
                    FEUICommonData.dataContainer.IsVPU4000)
                {
                    //VPU4000の場合 新UI
                    return true;
                }
                return false;
            }
        }


        /// <summary>
        /// Current tab key, always one of the strings from setCommandParameter. It starts at
        /// MetaInfo and may be rewritten by ShowControl when the requested tab is not allowed.
        /// </summary>
        protected string selectTab = "MetaInfo";


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FEPropertyCtrlViewModel()
        {
            // The default value of the IsInDesignMode metadata is true only inside a visual
            // designer. Returning here skips every read of FEUICommonData.dataContainer and leaves
            // all properties at their defaults.
            if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
            {
                // デザイナモード時は何もしない。
                return;
            }
            // VpuVersion must be set before EnableControl, which compares it with VpuType.Ver20.
            this.VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            this.setCommandParameter();
            this.EnableControl();
            // SetButtonStatus inside ShowControl reassigns this image from statusVpuError.
            this.StatusButtonImage = "PropertyView_Status";
            // Applies the tab rules to the initial MetaInfo selection and derives pushed flags,
            // visibilities and HelpKey from it.
            this.ShowControl();
            this.EnableControl();
            this.SetToolTip();
        }

        /// <summary>
        /// デリゲート
        /// </summary>
        public SelectTabDelegate ChangeSelectTab;

        /// <summary>
        /// コマンドパラメータを設定する
        /// </summary>
        private void setCommandParameter()
        {
            // These are the tab keys the buttons send through ChangeTabCommand. They must match
            // the literals compared with selectTab in ShowControl, SetButtonStatus and the Created
            // and Creating methods.
            this.CommandParameterInfo = "MetaInfo";
            this.CommandParameterOfficers = "OfficerInfo";
            this.CommandParameterStatus = "Status";
            this.CommandParameterSnapshot = "Snapshot";
            this.CommandParameterBookmark = "Bookmark";
            this.CommandParameterClassify = "Classify";
            this.CommandParameterBWC = "BWC";
        }

        /// <summary>
        /// 表示制御を行う
        /// </summary>
        private void ShowControl()
        {

            // Re-read on every call so the Snapshot rule and the classify panel choice below use
            // the container's current VPU type.
            this.VpuVersion = FEUICommonData.dataContainer.VpuVersion;

            //DisplayMode変更時
            if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE)
            {
                //BUFキャッチ以外ならブックマークとBUFキャッチ分類は見れないよ
                if ("Bookmark" == selectTab || "Classify" == selectTab)
                {
                    // Outside LIVE mode EnableControl disables Bookmark and Classify, so a
                    // selection of either falls back to MetaInfo.
                    this.selectTab = "MetaInfo";
                }
            }
            else
            {
                // Reached only in LIVE mode. The Snapshot condition below is the same one under
                // which EnableControl disables the Snapshot button.
                if (FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.ARCHIVE)
                {
                    //現場再生ならスナップショットは見れないよ
                    if ("Snapshot" == selectTab && VpuVersion <= VpuType.Ver20 && !FEUICommonData.isAVViewer && !FEUICommonData.isCallerBWCUSB)
                    {
                        this.selectTab = "MetaInfo";
                    }
                }
            }


            //スナップショット通知ならMETA情報とSnapshot情報とBOOKMARK情報は見れないよ
            if (this.isSelectedSnapshot)
            {
                // Runs after the mode checks, so their fallback can be rewritten again. For
                // example, Bookmark outside LIVE becomes MetaInfo above and then OfficerInfo here.
                // This matches EnableControl disabling Info, Snapshot and Bookmark for a snapshot
                // notification.
                if ("MetaInfo" == selectTab || "Snapshot" == selectTab || "Bookmark" == selectTab)
                {
                    this.selectTab = "OfficerInfo";
                }
            }

            //BWCイベント通知時、Snapshot情報はコネクト状態に関わらず見れないよ
            if (this.IsSelectedBWCEvent && FEUICommonData.isCallerBWCUSB)
            {
                // A Snapshot selection goes back to MetaInfo only for a BWC event from a BWC USB
                // caller while the USB connection is up. EnableControl gates the Snapshot button
                // on IsConnectLAN instead.
                if ("Snapshot" == selectTab && FEUICommonData.bwcConnectInfo.IsConnectUSB)
                {
                    this.selectTab = "MetaInfo";
                }
            }

            // 通知BUFキャッチの場合、BWCタグは見れない
            if (this.IsBwcUsbMode)
            {
                // In BWC USB mode the BWC tab is not offered, so its selection is replaced by
                // MetaInfo.
                if ("BWC" == selectTab)
                {
                    this.selectTab = "MetaInfo";
                }
            }

            // ボタンのトグル状態の制御を行う
            this.SetButtonStatus();

            // タブの表示状態制御
            VisibilityInfo = IsPushedInfo ? Visibility.Visible : Visibility.Collapsed;
            // Each visibility mirrors its pushed flag, and SetButtonStatus never leaves more than
            // one pushed flag set, so at most one of these tabs is Visible.
            VisibilityOfficers = IsPushedOfficers ? Visibility.Visible : Visibility.Collapsed;
            VisibilityStatus = IsPushedStatus ? Visibility.Visible : Visibility.Collapsed;
            VisibilitySnapshot = IsPushedSnapshot ? Visibility.Visible : Visibility.Collapsed;
            VisibilityBookmark = IsPushedBookmark ? Visibility.Visible : Visibility.Collapsed;
            VisibilityBWC = IsPushedBWC ?  Visibility.Visible : Visibility.Collapsed;

            // AVビューワまたは通知BWC
            if (FEUICommonData.isAVViewer && !FEUICommonData.dataContainer.BwcUsbModeVisible)
            {
                // BUFキャッチ分類（Ver1.0/Ver1.1）
                VisibilityClassify = (IsPushedClassify) ? Visibility.Visible : Visibility.Collapsed;
                // The classify tab has two panels and at most one of them is shown, following
                // IsPushedClassify. The AV viewer outside BWC USB mode and a VPU below Ver30 use
                // VisibilityClassify. Ver30 and above, or BWC USB mode, use
                // VisibilityClassifyVer20.
                VisibilityClassifyVer20 = Visibility.Collapsed;
            }
            // VPU3000・VPU4000・BWC（USB）
            else if (VpuVersion >= VpuType.Ver30 || FEUICommonData.dataContainer.BwcUsbModeVisible)
            {
                // BUFキャッチ分類（Ver2.0）
                VisibilityClassify = Visibility.Collapsed;
                VisibilityClassifyVer20 = (IsPushedClassify) ? Visibility.Visible : Visibility.Collapsed;
            }
            // VPU2000
            else
            {
                // BUFキャッチ分類（Ver1.0/Ver1.1）
                VisibilityClassify = (IsPushedClassify) ? Visibility.Visible : Visibility.Collapsed;
                VisibilityClassifyVer20 = Visibility.Collapsed;
            }

            // Every visibility is announced here, changed or not, since the auto-properties raise
            // nothing themselves.
            RaisePropertyChanged("VisibilityInfo");
            RaisePropertyChanged("VisibilityOfficers");
            RaisePropertyChanged("VisibilityStatus");
            RaisePropertyChanged("VisibilitySnapshot");
            RaisePropertyChanged("VisibilityBookmark");
            RaisePropertyChanged("VisibilityClassify");
            RaisePropertyChanged("VisibilityClassifyVer20");
            RaisePropertyChanged("VisibilityBWC");
            // HelpKey follows the visible tab, and later checks overwrite earlier ones. If no tab
            // is visible, HelpKey keeps its previous value.
            if (this.VisibilityInfo == Visibility.Visible)
            {
                this.HelpKey = "metaInfoTab";
            }
            if (this.VisibilityOfficers == Visibility.Visible)
            {
                this.HelpKey = "officerInfoTab";
            }
            if (this.VisibilityStatus == Visibility.Visible)
            {
                this.HelpKey = "statusTab";
            }
            if (this.VisibilitySnapshot == Visibility.Visible)
            {
                this.HelpKey = "snapshotTab";
            }
            if (this.VisibilityBookmark == Visibility.Visible)
            {
                this.HelpKey = "archiveBookmarkTab";
            }

            if (this.VisibilityClassify == Visibility.Visible || VisibilityClassifyVer20 == Visibility.Visible)
            {
                this.HelpKey = "classifyTab";
            }

            if (this.VisibilityBWC == Visibility.Visible)
            {
                this.HelpKey = "bwcTab";
            }

            this.RaisePropertyChanged("HelpKey");

            // These computed properties read FEUICommonData, which can change without this class
            // being told, so they are re-announced on every pass.
            this.RaisePropertyChanged("IsVPU4000");
            this.RaisePropertyChanged("IsBwcUsbMode");

            //タブ切り替えデリゲート呼び出し
            if (ChangeSelectTab != null)
            {
                // Reports the final tab after all redirects, which may differ from the one
                // requested. Nothing is called when no handler is assigned.
                ChangeSelectTab(selectTab);
            }
        }

        /// <summary>
        /// Derives StatusButtonImage and the pushed flags from selectTab, without applying the tab
        /// rules or touching visibilities. If selectTab matches no branch, for example BWC while
        /// the container is not VPU4000, every pushed flag keeps its previous value.
        /// </summary>
        public void SetButtonStatus()
        {
            // ステータスボタンのイメージの制御
            if ("Status" == selectTab)
            {
                // Selecting Status clears the error flag, so the error image shows only while
                // another tab is selected.
                this.statusVpuError = false;
                this.StatusButtonImage = "PropertyView_Status";
            }
            else
            {
                if (this.statusVpuError)
                {
                    this.StatusButtonImage = "PropertyView_StatusError";
                }
                else
                {
                    this.StatusButtonImage = "PropertyView_Status";
                }
            }//if("Status" == selectTab)

            // ボタンのトグル状態の制御
            if ("MetaInfo" == selectTab)
            {
                this.IsPushedInfo = true;
                this.IsPushedOfficers = false;
                this.IsPushedStatus = false;
                this.IsPushedSnapshot = false;
                this.IsPushedBookmark = false;
                this.IsPushedClassify = false;
                this.IsPushedBWC = false;
            }
            else if ("OfficerInfo" == selectTab)
            {
                this.IsPushedOfficers = true;
                this.IsPushedInfo = false;
                this.IsPushedStatus = false;
                this.IsPushedSnapshot = false;
                this.IsPushedBookmark = false;
                this.IsPushedClassify = false;
                this.IsPushedBWC = false;
            }
            else if ("Status" == selectTab)
            {
                this.IsPushedStatus = true;
                this.IsPushedInfo = false;
                this.IsPushedOfficers = false;
                this.IsPushedSnapshot = false;
                this.IsPushedBookmark = false;
                this.IsPushedClassify = false;
                this.IsPushedBWC = false;
            }
            else if ("Snapshot" == selectTab)
            {
                this.IsPushedSnapshot = true;
                this.IsPushedInfo = false;
                this.IsPushedOfficers = false;
                this.IsPushedStatus = false;
                this.IsPushedBookmark = false;
                this.IsPushedClassify = false;
                this.IsPushedBWC = false;
            }
            else if ("Bookmark" == selectTab)
            {
                this.IsPushedBookmark = true;
                this.IsPushedInfo = false;
                this.IsPushedOfficers = false;
                this.IsPushedStatus = false;
                this.IsPushedSnapshot = false;
                this.IsPushedClassify = false;
                this.IsPushedBWC = false;
            }
            else if ("Classify" == selectTab)
            {
                this.IsPushedClassify = true;
                this.IsPushedInfo = false;
                this.IsPushedOfficers = false;
                this.IsPushedStatus = false;
                this.IsPushedSnapshot = false;
                this.IsPushedBookmark = false;
                this.IsPushedBWC = false;
            }
            else if ("BWC" == selectTab && FEUICommonData.dataContainer.IsVPU4000)
            {
                // Unlike the IsVPU4000 property, this checks only the container's own flag, not
                // the display mode.
                this.IsPushedBWC = true;
                this.IsPushedInfo = false;
                this.IsPushedOfficers = false;
                this.IsPushedStatus = false;
                this.IsPushedSnapshot = false;
                this.IsPushedBookmark = false;
                this.IsPushedClassify = false;
            }

            // Enabled flags are raised here as well, although this method never sets them.
            RaisePropertyChanged("IsPushedInfo");
            RaisePropertyChanged("IsEnabledInfo");
            RaisePropertyChanged("IsPushedOfficers");
            RaisePropertyChanged("IsEnabledOfficers");
            RaisePropertyChanged("IsPushedStatus");
            RaisePropertyChanged("IsEnabledStatus");
            RaisePropertyChanged("IsPushedSnapshot");
            RaisePropertyChanged("IsEnabledSnapshot");
            RaisePropertyChanged("IsPushedBookmark");
            RaisePropertyChanged("IsEnabledBookmark");
            RaisePropertyChanged("IsPushedClassify");
            RaisePropertyChanged("IsEnabledClassify");
            RaisePropertyChanged("IsPushedBWC");
            RaisePropertyChanged("IsEnabledBWC");
            RaisePropertyChanged("StatusButtonImage");

        }

        /// <summary>
        /// 制御を行う
        /// </summary>
        private void EnableControl()
        {

            // 初期値
            this.IsEnabledInfo = true;
            // Status is never disabled below. Bookmark and Classify get no default here because
            // the LIVE/else branch always assigns both.
            this.IsEnabledOfficers = true;
            this.IsEnabledStatus = true;
            this.IsEnabledSnapshot = true;
            // BWC starts disabled and only the next block can enable it.
            this.IsEnabledBWC = false;

            // Classify・OpeMgrは現場再生では使用不可
            if (!FEUICommonData.isAVViewer && FEUICommonData.dataContainer.GetSDKMode() != FEDef.DisplayMode.LIVE && FEUICommonData.dataContainer.IsVPU4000)
            {
                // VPU4000
                if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE || FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.ARCHIVE)
                {
                    // The outer test excludes LIVE, so this inner test passes only for ARCHIVE. In
                    // effect, BWC is enabled for a VPU4000 in ARCHIVE mode outside the AV viewer.
                    this.IsEnabledBWC = true;
                }
            }

            // BUFキャッチ
            if (FEUICommonData.dataContainer.GetSDKMode() == FEDef.DisplayMode.LIVE)
            {
                // Snapshotは使用不可
                this.IsEnabledBookmark = true;
                this.IsEnabledClassify = true;
                // Same condition ShowControl uses to move a Snapshot selection to MetaInfo in LIVE
                // mode: a VPU at or below Ver20, not the AV viewer, and not a BWC USB caller.
                if (VpuVersion <= VpuType.Ver20 && !FEUICommonData.isAVViewer && !FEUICommonData.isCallerBWCUSB)
                {
                    this.IsEnabledSnapshot = false;
                }
            }
            // 現場再生
            else
            {
                // Outside LIVE both are disabled, matching ShowControl's fallback from these two
                // tabs.
                this.IsEnabledBookmark = false;
                this.IsEnabledClassify = false;
            }

            //スナップショット通知の場合
            //入力方式がBUFキャッチまたはFileの場合
            if (this.IsSelectedSnapshot)
            {
                // A snapshot notification disables Info, Bookmark and Snapshot, and ShowControl
                // moves a selection of any of them to OfficerInfo.
                this.IsEnabledInfo = false;
                this.IsEnabledBookmark = false;
                // スナップショット通知では Snapshotのタブは無しにする。
                this.IsEnabledSnapshot = false;
            }

            //BWCイベント通知＋連携時
            //入力方式がBUFキャッチまたはFileの場合
            if (this.IsSelectedBWCEvent)
            {
                // For a BWC USB caller this overrides the Snapshot state set above: it is enabled
                // only with a LAN connection and no snapshot notification, and disabled otherwise.
                // Example: a snapshot notification that is also a BWC event leaves Snapshot
                // disabled even while connected.
                if (FEUICommonData.isCallerBWCUSB)
                {
                    // BWCコネクト状態の場合
                    if (FEUICommonData.bwcConnectInfo.IsConnectLAN && !IsSelectedSnapshot)
                    {
                        // BWCイベント通知＋コネクト時のみスナップンショットを使用可能とする
                        this.IsEnabledSnapshot = true;
                    }
                    // BWCのコネクト状態が切断の場合
                    else
                    {
                        // BWCイベント通知＋切断時は Snapshotのタブは無しにする
                        this.IsEnabledSnapshot = false;
                    }
                }
            }

            // AVビューワ通知BWC（ケータイ）で再生ファイルが無い場合
            if (FEUICommonData.isAVViewer && !FEUICommonData.dataContainer.BwcUsbModeVisible && string.IsNullOrEmpty(FEUICommonData.dataContainer.PlayingFile))
            {
                // The AV viewer outside BWC USB mode with a null or empty PlayingFile disables
                // every button except Status. This check runs last, so it wins over all earlier
                // settings.
                this.IsEnabledInfo = false;
                this.IsEnabledOfficers = false;
                this.IsEnabledSnapshot = false;
                this.IsEnabledBookmark = false;
                this.IsEnabledClassify = false;
                this.IsEnabledBWC = false;
            }

            this.RaisePropertyChanged("IsEnabledInfo");
            this.RaisePropertyChanged("IsEnabledOfficers");
            this.RaisePropertyChanged("IsEnabledStatus");
            this.RaisePropertyChanged("IsEnabledSnapshot");
            this.RaisePropertyChanged("IsEnabledBookmark");
            this.RaisePropertyChanged("IsEnabledClassify");
            this.RaisePropertyChanged("IsEnabledBWC");
        }

        /// <summary>
        /// ToolTip設定
        /// </summary>
        private void SetToolTip()
        {
            // ICVAVビューワのときだけがToolTip対応する
            if (FEUICommonData.isAVViewer)
            {
                // Text comes from ICVResource. Outside the AV viewer these tooltip properties are
                // never assigned here and stay null.
                this.InfoToolTip = ICVResource.GetString("IDS_TOOLTIP_METAINFO");
                this.OfficersToolTip = ICVResource.GetString("IDS_TOOLTIP_OFFICERINFO");
                this.StatusToolTip = ICVResource.GetString("IDS_TOOLTIP_STATUSINFO");
                this.SnapshotToolTip = ICVResource.GetString("IDS_TOOLTIP_SNAPSHOTINFO");
                this.BookmarkToolTip = ICVResource.GetString("IDS_TOOLTIP_BOOKMARKINFO");
                this.ClassifyToolTip = ICVResource.GetString("IDS_TOOLTIP_CLASSIFYINFO");
                this.BWCToolTip = ICVResource.GetString("IDS_TOOLTIP_BWCINFO");
                RaisePropertyChanged("InfoToolTip");
                RaisePropertyChanged("OfficersToolTip");
                RaisePropertyChanged("StatusToolTip");
                RaisePropertyChanged("SnapshotToolTip");
                RaisePropertyChanged("BookmarkToolTip");
                RaisePropertyChanged("ClassifyToolTip");
                RaisePropertyChanged("BWCToolTip");
            }
        }

        /// <summary>
        /// タブ変更コマンド
        /// </summary>
        private DelegateCommand<object> changeTabCommand;

        /// <summary>
        /// タブ変更コマンド
        /// </summary>
        public DelegateCommand<object> ChangeTabCommand
        {
            get
            {
                if (this.changeTabCommand == null)
                {
                    // Created on first access and then reused. CanChangeTab always returns true,
                    // so the command itself never refuses a tab, and the IsEnabled properties are
                    // the only gate this class offers.
                    this.changeTabCommand = new DelegateCommand<object>(this.requestChangeTab, this.CanChangeTab);

                }
                return this.changeTabCommand;
            }
        }

        /// <summary>
        /// タブ変更処理
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private void requestChangeTab(object parameter)
        {
            if (null == parameter)
            {
                return;
            }
            // Requesting the current tab does nothing, so ShowControl and ChangeSelectTab are not
            // repeated. A parameter that is not a string throws InvalidCastException at this cast.
            if ((string)parameter == this.selectTab)
            {
                return;
            }
            this.selectTab = (string)parameter;
            // ShowControl may replace the stored request. For example, asking for Snapshot during
            // a snapshot notification ends on OfficerInfo, which is what ChangeSelectTab receives
            // and what the next request is compared against.
            this.ShowControl();
        }

        /// <summary>
        /// タブ変更可否状態取得
        /// </summary>
        /// <param name="parameter">コマンドパラメータ</param>
        private bool CanChangeTab(object parameter)
        {
            return true;
        }

        /// <summary>
        /// VPU接続状態の通知を受ける
        /// </summary>
        public void ConnectVPU()
        {
            // ShowControl re-reads VpuVersion itself. EnableControl runs after it, so the enabled
            // flags reflect the new VPU type.
            this.VpuVersion = FEUICommonData.dataContainer.VpuVersion;
            this.ShowControl();
            this.EnableControl();
        }

        /// <summary>
        /// DisplayMode再生を受ける
        /// </summary>
        public void ChangeInternalMode()
        {
            // After a display mode change, reapplies both the tab redirects and the enabled rules.
            this.ShowControl();
            this.EnableControl();
        }

        /// <summary>
        /// VPU接続状態の通知を受ける
        /// </summary>
        public void ChangeView()
        {
            // Reapplies only the tab rules; the enabled flags keep their last computed values.
            this.ShowControl();
        }

        /// <summary>
        /// Goes through requestChangeTab, so nothing happens if Bookmark is already selected.
        /// Outside LIVE mode or during a snapshot notification the selection is redirected by
        /// ShowControl.
        /// </summary>
        public void CreatedBookmark()
        {
            // ブックマークボタンを通での作成始めはそのUI制御がすでに行っています、
            // ここでBookmarkは漏れない為、
            this.requestChangeTab("Bookmark");
        }

        /// <summary>
        /// Same path as CreatedBookmark. Classify is likewise redirected to MetaInfo outside LIVE
        /// mode.
        /// </summary>
        public void CreatedClassify()
        {
            this.requestChangeTab("Classify");
        }


        /// <summary>
        /// Snapshot is redirected by ShowControl in three cases: in LIVE mode under the Ver20
        /// condition, during a snapshot notification, and for a BWC USB event while USB is
        /// connected.
        /// </summary>
        public void CreatedSnapshot()
        {
            // ここでSnapshotは漏れない為、
            this.requestChangeTab("Snapshot");
        }

        /// <summary>
        /// DisplayMode再生を受ける
        /// </summary>
        public void ChangeButtonImageDayNight()
        {
            // Only recomputes StatusButtonImage and the pushed flags, then re-raises them together
            // with the enabled flags. Visibilities and the tab rules are untouched.
            this.SetButtonStatus();
        }

        /// <summary>
        /// ステータスボタンのイメージを変化する
        /// </summary>
        /// <param name="vpuError">ステータスボタンの状態</param>
        public void CommunicationVPUError(bool vpuError)
        {
            // With Status selected, SetButtonStatus inside ShowControl clears this flag at once,
            // so no error image remains after switching away. With another tab selected, the image
            // becomes PropertyView_StatusError until Status is chosen.
            this.statusVpuError = vpuError;
            this.ShowControl();
        }

        /// <summary>
        /// ステータスボタンのイメージを変化する
        /// </summary>
        /// <param name="vpuError">ステータスボタンの状態</param>
        public void OutputMessageToStatus(bool vpuError)
        {
            // Behaves exactly like CommunicationVPUError: stores the flag and reruns ShowControl.
            this.statusVpuError = vpuError;
            this.ShowControl();
        }

        /// <summary>
        /// statusVpuError
        /// </summary>
        protected bool statusVpuError = false;

        /// <summary>
        /// VpuType
        /// </summary>
        private VpuType VpuVersion;

        /// <summary>
        /// Classify作成中
        /// </summary>
        public void CreatingClassify()
        {
            // Same as CreatedClassify: a request through requestChangeTab, ignored if Classify is
            // already selected.
            this.requestChangeTab("Classify");
        }

        public void ChangeBWCUsbMode()
        {
            // Entering BWC USB mode moves a BWC selection to MetaInfo and switches the classify
            // panel to VisibilityClassifyVer20. The enabled flags are not recomputed.
            this.ShowControl();
        }

        /// <summary>
        /// Resets the selection without ShowControl's redirect rules and without EnableControl.
        /// ChangeSelectTab is called without a null check, so it must be assigned before this runs.
        /// It is also called before the visibilities are set, the reverse of ShowControl's order.
        /// </summary>
        public void InitSelectTab()
        {

            // A snapshot notification starts on OfficerInfo because Info is disabled for it;
            // otherwise the panel starts on MetaInfo.
            if (this.isSelectedSnapshot)
            {
                this.selectTab = "OfficerInfo";
            }
            else
            {
                this.selectTab = "MetaInfo";
            }
            // ボタンのトグル状態の制御を行う
            this.SetButtonStatus();

            // タブ切り替えデリゲート呼び出し
            this.ChangeSelectTab(this.selectTab);

            // タブの表示状態制御
            this.VisibilityInfo = this.IsPushedInfo ? Visibility.Visible : Visibility.Collapsed;
            this.VisibilityOfficers = this.IsPushedOfficers ? Visibility.Visible : Visibility.Collapsed;
            // After the reset only Info or Officers can be pushed, so the other tabs are collapsed
            // directly. HelpKey is not updated here.
            this.VisibilityStatus = Visibility.Collapsed;
            this.VisibilitySnapshot = Visibility.Collapsed;
            this.VisibilityBookmark = Visibility.Collapsed;
            this.VisibilityBWC = Visibility.Collapsed;
            this.VisibilityClassify = Visibility.Collapsed;
            this.VisibilityClassifyVer20 = Visibility.Collapsed;

            this.RaisePropertyChanged("VisibilityInfo");
            this.RaisePropertyChanged("VisibilityOfficers");
            this.RaisePropertyChanged("VisibilityStatus");
            this.RaisePropertyChanged("VisibilitySnapshot");
            this.RaisePropertyChanged("VisibilityBookmark");
            this.RaisePropertyChanged("VisibilityClassify");
            this.RaisePropertyChanged("VisibilityClassifyVer20");
            this.RaisePropertyChanged("VisibilityBWC");
        }
    }
}
