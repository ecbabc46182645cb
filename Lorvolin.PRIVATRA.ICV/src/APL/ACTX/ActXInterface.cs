/*
 * Wraps one in-car video ActiveX control, created through one of two wrapper classes, behind a
 * single IInCarVideoInterface field, and hosts it in a hidden Control placed on the main form.
 * _createInstance must run first, because nearly every public method passes its arguments straight
 * to inCarVideoX, which starts out null. A few methods add more than a pass-through: they start a
 * 60-second timeout timer, parse strings into DateTime values, or catch exceptions and return a
 * default. Control events go through protected handlers that convert timestamps to "yyyy/MM/dd
 * HH:mm:ss.fff" and may thin them, either to one per changed second or to one in five. The
 * handlers then call private ActX_ methods, which forward to the receiver API, the controller
 * process or RecorderNet depending on the screen type. Several flags and one counter set by the
 * public setters are shared across all these handlers.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Timers;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.APL.ACTX
{
    /// <summary>
    ///  ActiveX操作のインターフェース(IF)クラス
    /// </summary>
    [Obfuscation(Exclude = false,Feature = "-constants")]
    public class ActXInterface
    {
        //=========================================================
        // フィールド
        //=========================================================
        private System.Timers.Timer tmrAPITimeout = new System.Timers.Timer();
        /// <summary>
        /// Threshold for the archive thinning counter. The counter is checked before it is
        /// incremented and runs 0, 1, 2, 3, 4. So the first four events only advance it, the fifth
        /// is forwarded and the count resets, and one event in five gets through.
        /// </summary>
        private const int ONTIMECHANGED_REDUCERATIO = 4;
        /// <summary>
        /// Set when the timeout timer first fires, and checked again on each later elapse. Nothing
        /// in this class sets it back to false, so at most one timeout notification is sent for
        /// each ActXInterface instance.
        /// </summary>
        private bool boSendTimeOutNotify = false;
        // ActiveXパラメータ保持
        /// 操作対象ユーザコントロール。
        private Control AXCtrl = null;
        // ActiveXのインスタンス
        private IInCarVideoInterface inCarVideoX = null;
        /// <summary>
        /// The concrete wrapper for the branch where vputype &lt;= VpuType.Ver30. The event
        /// handlers are attached to this object, and inCarVideoX holds a reference to the same
        /// object as its interface.
        /// </summary>
        private InCarVideoXWrapper _inCarVideoXWrapper = null;
        /// <summary>
        /// The concrete wrapper for every other VPU type. It subscribes to a larger set of events,
        /// including OnReadFile, OnErrorMessage, OnFileStatus and OnTimeChangedMP4.
        /// </summary>
        private InCarVideoXWrapperVer25 _inCarVideoXWrapperVer25 = null;
        /// <summary>
        /// Reentrancy guard for ActX_OnFrameReceived. It is true only while that method is
        /// forwarding to the receiver, so a nested frame event that arrives during forwarding is
        /// dropped.
        /// </summary>
        private bool actXOnFrameReceived = false;
        /// <summary>
        /// Reentrancy guard for ActX_OnUTCChanged, working the same way as actXOnFrameReceived.
        /// </summary>
        private bool actXOnUTCChanged = false;
        /// <summary>
        /// Reentrancy guard for SetChgPlayingTime. It stops a nested UTC change from calling the
        /// controller process again while a call is already in progress.
        /// </summary>
        private bool setChgPlayingTime = false;
        /// <summary>
        /// Timestamp of the last frame event forwarded in streaming or live mode. Frames are
        /// forwarded only when any field down to the second differs from this value. Null means
        /// nothing has been forwarded yet.
        /// </summary>
        private DateTime? beforeOnFrameReceived = null;
        /// <summary>
        /// Turns on one-in-five thinning for archive playback. SetArchivePlay sets it, and
        /// WindowUnlockStartPlay clears it.
        /// </summary>
        private bool boUTCChangedForArchivePlay = false;
        /// <summary>
        /// A single counter shared by the frame, Ver25 UTC-change and MP4 time-change handlers.
        /// Events from all three therefore advance the same count toward ONTIMECHANGED_REDUCERATIO.
        /// </summary>
        private int archiveUTCChangedCount = 0;
        /// <summary>
        /// Live-mode flag. SetOnMetaEventLogEnabled sets it to the inverse of its argument. While
        /// it is true, frame and Ver25 UTC events are filtered to one per second.
        /// </summary>
        private bool boTimeChangedForLive = false;
        /// <summary>
        /// Timestamp of the last Ver25 UTC-change event forwarded in streaming or live mode. It is
        /// compared to the second, just like beforeOnFrameReceived.
        /// </summary>
        private DateTime? beforeTimeChanged = null;
        private VpuType vpuVersion;                     // 機種判定用
        private ScreenType screenType;                  // 画面種別
        private bool IsIntermittentRecordPlay = false;  // 間欠記録時の再生中であるかどうかのフラグ
        /// <summary>
        /// The form that hosts AXCtrl. Every Add and Remove of the host control goes through this
        /// form's Controls collection.
        /// </summary>
        private Form mainWindow;
        /// <summary>
        /// Timeout, in milliseconds, used as the timer interval: 60000 ms is 60 seconds.
        /// </summary>
        private const double API_TIMEOUT_MAX = 60000d;

        /// <summary>
        /// 間欠ポストレコード再生中であるかどうかを設定する
        /// </summary>
        /// <param name="sw">true:再生中、false:再生中でない</param>
        public void SetIntermittentRecordPlay(bool sw)
        {
            // This flag affects only the frame-received thinning branch. The Ver25 UTC-change and
            // MP4 time-change handlers ignore it.
            this.IsIntermittentRecordPlay = sw;
        }


        /// <summary>
        /// Read by WindowUnlockStartPlay, where it is one of the two conditions that cause the
        /// control to be recreated. SetArchivePlayUnlockFlag sets it, and a successful recreation
        /// clears it.
        /// </summary>
        private bool boUnlockArchivePlay = false;
        /// <summary>
        /// Runs when a guarded call (RemoveVideoWindow or SetVideoRect) has not returned within the
        /// interval. System.Timers.Timer raises Elapsed on a thread-pool thread, so this can run
        /// while the UI thread is still blocked inside the call.
        /// </summary>
        private void tmrAPITimeout_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer has AutoReset set to false, so it has already stopped. This explicit Stop
            // keeps it stopped even if it was restarted in the meantime.
            tmrAPITimeout.Stop();

            if (boSendTimeOutNotify)
                return;

            boSendTimeOutNotify = true;

            IICVActXAPLReceiverAPI aplActXRcvr = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            // The timeout moment is sent as text with millisecond precision, formatted from the
            // timer's SignalTime.
            aplActXRcvr.API_Timeout_Detected(e.SignalTime.ToString("yyyy/MM/dd HH:mm:ss.fff"));
        }

        /// <summary>
        /// 本クラスのコンストラクタ
        /// </summary>
        public ActXInterface(Form mainWindow)
        {
            // The form is stored before anything else, because the finalizer, Dispose and
            // _createInstance all add or remove AXCtrl through it.
            this.mainWindow = mainWindow;
            this.tmrAPITimeout.Elapsed += new ElapsedEventHandler(tmrAPITimeout_Elapsed);
            // Single-shot timer: each Start gives at most one Elapsed, 60 seconds later, unless
            // Stop is called first.
            tmrAPITimeout.AutoReset = false;
            tmrAPITimeout.Interval = API_TIMEOUT_MAX;
        }

        /// <summary>
        /// 本クラスのデストラクタ
        /// </summary>
        ~ActXInterface()
        {
            // Any exception here is swallowed, so finalization never throws. If Dispose has
            // already run, it has called GC.SuppressFinalize and this code does not run.
            try
            {
                tmrAPITimeout.Elapsed -= tmrAPITimeout_Elapsed;
                mainWindow.Controls.Remove(AXCtrl);
                Dispose();
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// VPU:2.5系?
        /// </summary>
        /// <returns></returns>
        public bool isVPU25()
        {
            // Only the stored vpuVersion is compared, so the result follows SetVPUVersion even
            // when no instance was recreated.
            return (VpuType.Ver25 == this.vpuVersion);
        }


        //=========================================================
        // プロパティ
        //=========================================================
        private string _actXKey { get; set; }

        /// <summary>
        /// Assigned only in _createInstance, and only for the FE and MP4 screens. For other screens
        /// it keeps whatever value it already had, which is null on a fresh object.
        /// </summary>
        private IICVActXAPLReceiverAPI aplActXRcvr { set; get; }

        //=========================================================
        // メソッド
        //=========================================================

        /// <summary>
        /// Actxインスタンスを作成します。
        /// </summary>
        /// <param name="actXKey">AtxiveXインスタンスKey</param>
        /// <param name="vputype">VPU種別</param>
        /// <param name="screenType">画面種別</param>
        /// <returns>成功：0</returns>
        public ResultCode _createInstance(string actXKey, VpuType vputype, ScreenType screenType)
        {
            // Never changed, so the method reports Success on every path, including when wrapper
            // creation throws and the catch below swallows the exception.
            ResultCode resultCode = ResultCode.Success;

            // 表示中のコンテンツ切替はACXのインスタンスを作りなおす(ActiveXがしっかり削除されないため)
            this._actXKey = actXKey;
            this.vpuVersion = vputype;
            this.screenType = screenType;
            // A new hidden host control replaces the field on every call. It becomes visible below
            // only in the first branch, and only if the main form is already showing.
            AXCtrl = new Control();
            AXCtrl.Visible = false;

            // The receiver API is fetched only for FE and MP4 screens. Event forwarding that
            // reaches aplActXRcvr depends on this lookup having run.
            if (screenType == ScreenType.FE || screenType == ScreenType.MP4)             
            {
                aplActXRcvr = ICVApplication.GetApi<IICVActXAPLReceiverAPI>(ICVApplication.GetParentProcessNTF());
            }

            try
            {
                // Any previous ActiveX instance is disposed before a new one is built. This is how
                // WindowUnlockStartPlay replaces a running control by calling this method again.
                if (inCarVideoX != null)
                {
                    inCarVideoX.Dispose();
                    inCarVideoX = null;
                }

                // The choice depends on the enum's ordering: types at or below Ver30 use the
                // InCarVideoX3 wrapper, and all higher values use the InCarVideoXS wrapper.
                if(vputype <= VpuType.Ver30)
                {
                    // WRAPPERのインスタンス生成
                    _inCarVideoXWrapper = new InCarVideoXWrapper(actXKey);
                    // BeginInit and EndInit bracket the event wiring and AddToControl, so the
                    // control is set up completely before initialization ends.
                    _inCarVideoXWrapper.BeginInit();

                    // イベント
                    _inCarVideoXWrapper.OnMetaEvent += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnMetaEventEventHandler(InCarVideoX_OnMetaData);
                    _inCarVideoXWrapper.OnFrameReceived += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnFrameReceivedEventHandler(InCarVideoX_OnFrameReceived);
                    _inCarVideoXWrapper.OnUTCChanged += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnUTCChangedEventHandler(InCarVideoX_OnUTCChanged);
                    _inCarVideoXWrapper.OnFlagsChanged += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnFlagsChangedEventHandler(InCarVideoX_OnFlagsChanged);
                    _inCarVideoXWrapper.OnUpEvent += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnUpEventEventHandler(InCarVideoX_OnUpEvent);
                    _inCarVideoXWrapper.OnVpuEvConnect += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvConnectEventHandler(InCarVideoX_OnVpuEvConnect);
                    _inCarVideoXWrapper.OnVpuEvDisconnect += new EventHandler(InCarVideoX_OnVpuEvDisconnect);
                    _inCarVideoXWrapper.OnVpuEvDisconnectEx += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvDisconnectExEventHandler(InCarVideoX_OnVpuEvDisconnectEx);
                    _inCarVideoXWrapper.OnVpuEvNotify += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvNotifyEventHandler(InCarVideoX_OnVpuEvNotify);
                    _inCarVideoXWrapper.OnVpuEvNotifyEx += new AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvNotifyExEventHandler(InCarVideoX_OnVpuEvNotifyEx);
                    _inCarVideoXWrapper.AddToControl(this.AXCtrl);
                    _inCarVideoXWrapper.EndInit();

                    // グローバル変数に格納
                    inCarVideoX = _inCarVideoXWrapper;
                    // The host control is shown only if the main form is already visible.
                    // Otherwise it stays hidden, as set just after it was created.
                    if (this.mainWindow.Visible && !AXCtrl.Visible)
                    {
                        AXCtrl.Visible = true;
                    }
                    mainWindow.Controls.Add(AXCtrl);
                    // This early return means the first branch adds the control and returns here,
                    // and never reaches the Add after the try/catch.
                    return resultCode;
                }
                else
                {
                    // WRAPPERのインスタンス生成
                    _inCarVideoXWrapperVer25 = new InCarVideoXWrapperVer25(actXKey);
                    _inCarVideoXWrapperVer25.BeginInit();

                    // イベント
                    _inCarVideoXWrapperVer25.OnMetaEventVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnMetaEventEventHandler(InCarVideoX_OnMetaDataVer25);
                    _inCarVideoXWrapperVer25.OnFrameReceivedVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnFrameReceivedEventHandler(InCarVideoX_OnFrameReceivedVer25);
                    _inCarVideoXWrapperVer25.OnUTCChangedVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnUTCChangedEventHandler(InCarVideoX_OnUTCChangedVer25);
                    _inCarVideoXWrapperVer25.OnFlagsChangedVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnFlagsChangedEventHandler(InCarVideoX_OnFlagsChangedVer25);
                    _inCarVideoXWrapperVer25.OnUpEventVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnUpEventEventHandler(InCarVideoX_OnUpEventVer25);
                    _inCarVideoXWrapperVer25.OnReadFileVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnReadFileEventHandler(InCarVideoX_OnReadFileEventVer25);
                    _inCarVideoXWrapperVer25.OnErrorMessageVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnErrorMessageEventHandler(InCarVideoX_OnErrorMessageVer25);
                    _inCarVideoXWrapperVer25.OnFileStatusVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnFileStatusEventHandler(InCarVideoX_OnFileStatusVer25);
                    _inCarVideoXWrapperVer25.OnVpuEvConnectVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvConnectEventHandler(InCarVideoX_OnVpuEvConnectVer25);
                    _inCarVideoXWrapperVer25.OnVpuEvDisconnectVer25 += new EventHandler(InCarVideoX_OnVpuEvDisconnectVer25);
                    _inCarVideoXWrapperVer25.OnVpuEvDisconnectExVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvDisconnectExEventHandler(InCarVideoX_OnVpuEvDisconnectExVer25);
                    _inCarVideoXWrapperVer25.OnVpuEvNotifyExVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvNotifyExEventHandler(InCarVideoX_OnVpuEvNotifyExVer25);
                    _inCarVideoXWrapperVer25.OnVpuEvNotifyVer25 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvNotifyEventHandler(InCarVideoX_OnVpuEvNotifyVer25);
                    _inCarVideoXWrapperVer25.OnTimeChangedMP4 += new AxInCarVideoXSLib._DInCarVideoXSEvents_OnTimeChangedMP4EventHandler(InCarVideoX_OnTimeChangedMP4);
                    _inCarVideoXWrapperVer25.AddToControl(this.AXCtrl);
                    _inCarVideoXWrapperVer25.EndInit();

                    // グローバル変数に格納
                    inCarVideoX = _inCarVideoXWrapperVer25;
                                        
                }
            }
            catch
            {
                // nop
            }
            // Reached by the second wrapper branch and by any exception thrown inside the try. In
            // both cases the host control is added without changing its visibility.
            mainWindow.Controls.Add(AXCtrl);

            return resultCode;
        }

        /// <summary>
        /// VPUバージョンの入れ替え
        /// </summary>
        /// <param name="vputype"></param> 
        public void SetVPUVersion(VpuType vputype)
        {
            // Changes only the stored type. The running ActiveX instance is not recreated, but
            // IsCreateInstance, isVPU25 and WindowLock/WindowUnlock will now see the new value.
            vpuVersion = vputype;
        }

        /// <summary>
        /// インスタンス作成有無の判定
        /// </summary>
        /// <param name="vputype"></param>
        public bool IsCreateInstance(VpuType vputype)
        {
            // Compares against the stored vpuVersion. WindowLock and WindowUnlock use it to allow
            // only two VPU types.
            return (vpuVersion == vputype);
        }
        /// <summary>
        /// スクリーン種別有無の判定
        /// </summary>
        /// <param name="screentype"></param>
        public bool IsScreenType(ScreenType screentype)
        {
            return (screenType == screentype);
        }

        /// <summary>
        /// ActiveXインスタンスを破棄する。
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The host control is removed only when an ActiveX instance exists. If
                // _createInstance never set inCarVideoX, AXCtrl stays on the form.
                if (inCarVideoX != null)
                {
                    mainWindow.Controls.Remove((Control)this.AXCtrl);
                    // ActiveXの終了処理
                    inCarVideoX.Dispose();
                    inCarVideoX = null;
                }
            }
            catch
            {
                // nop
            }
            // Called even when disposal failed, so after Dispose the finalizer no longer runs for
            // this object.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// ActiveXコントロールのメインウィンドウからの削除
        /// </summary>
        public void RemoveAXCtrl()
        {
            try
            {
                // The Contains check avoids removing a control that is not on the form, and the
                // catch also covers a null form or control.
                if (mainWindow.Controls.Contains((Control)this.AXCtrl))
                {
                    mainWindow.Controls.Remove((Control)this.AXCtrl);
                }
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// ActiveXコントロールのメインウィンドウへの追加
        /// </summary>
        public void AddAXCtrl()
        {
            try
            {
                // A null AXCtrl, as before the first _createInstance, is skipped, and an AXCtrl
                // already on the form is not added a second time.
                if (AXCtrl != null && !mainWindow.Controls.Contains(this.AXCtrl))
                {
                    mainWindow.Controls.Add(AXCtrl);
                }
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// ＵＲＬの削除
        /// </summary>
        /// <param name="pszUrl">第一引数の説明。</param>
        /// <param name="plStatus">第二引数の説明。</param>
        public bool FsDelete(string pszUrl, ref int plStatus)
        {
            // Straight pass-through. Like every other one-line wrapper below, it throws
            // NullReferenceException if called before _createInstance has set inCarVideoX, or
            // after Dispose has cleared it.
            return inCarVideoX.FsDelete(pszUrl, ref plStatus);
        }

        /// <summary>
        /// Streamingポートをオープンする
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        /// <param name="port_no">ポート番号</param>
        public bool StreamingPortOpen(int instance_id, int port_no)
        {
            return inCarVideoX.StreamingPortOpen(instance_id, port_no);
        }

        /// <summary>
        /// Streamingポートをクローズする
        /// </summary>
        /// <param name="instance_id">インスタンスID</param>
        public bool StreamingPortClose(int instance_id)
        {
            return inCarVideoX.StreamingPortClose(instance_id);
        }

        /// <summary>
        /// OSD情報設定
        /// </summary>
        /// <param name="pLoginInfo">pLoginInfo</param>
        /// <param name="pStreamSettings">pStreamSettings</param>
        /// <param name="pTriggerSettings">pTriggerSettings</param>
        /// <param name="pSpeedTriggerSettings">pSpeedTriggerSettings</param>
        /// <param name="pTimeSettings">pTimeSettings</param>
        /// <param name="pDeviceInformation">pDeviceInformation</param>
        public bool SetOsdInfo(object pLoginInfo, object pStreamSettings, object pTriggerSettings, object pSpeedTriggerSettings, object pTimeSettings, object pDeviceInformation)
        {
            return inCarVideoX.SetOsdInfo(pLoginInfo, pStreamSettings, pTriggerSettings, pSpeedTriggerSettings, pTimeSettings, pDeviceInformation);
        }

        /// <summary>
        /// 再生ＯＳＤ情報設定
        /// </summary>
        /// <param name="agency">agency</param>
        /// <param name="unit">unit</param>
        /// <param name="shift">shift</param>
        /// <param name="area">area</param>
        /// <param name="vehicleID">vehicleID</param>
        /// <param name="officer1_ID">officer1_ID</param>
        /// <param name="officer1_Name">officer1_Name</param>
        /// <param name="officer2_ID">officer2_ID</param>
        /// <param name="officer2_Name">officer2_Name</param>
        /// <param name="camera_ID">camera_ID</param>
        /// <param name="gPS_LAT">gPS_LAT</param>
        /// <param name="gPS_LON">gPS_LON</param>
        /// <param name="gPS_SPD">gPS_SPD</param>
        /// <param name="radar_OWN">radar_OWN</param>
        /// <param name="radar_TGT">radar_TGT</param>
        /// <param name="fiveFields">fiveFields</param>
        /// <param name="fiveFields_BWC">fiveFields_BWC</param>
        /// <param name="trigger">trigger</param>
        /// <param name="timeStamp">timeStamp</param>
        /// <param name="textLine">textLine</param>
        /// <param name="strColor">strColor</param>
        /// <param name="borderColor">borderColor</param>
        /// <param name="strPos">strPos</param>
        /// <param name="strFont">strFont</param>
        /// <param name="displayMode">displayMode</param>
        /// <param name="displayOrder">displayOrder</param>
        public bool SetPlayOSD(int agency, int unit, int shift, int area, int vehicleID, int officer1_ID, int officer1_Name, int officer2_ID, int officer2_Name, int camera_ID, int gPS_LAT, int gPS_LON, int gPS_SPD, int radar_OWN, int radar_TGT, int fiveFields, int fiveFields_BWC, int trigger, int timeStamp, int textLine, int strColor, int borderColor, int strPos, string strFont, int displayMode, int displayOrder)
        {
            return inCarVideoX.SetPlayOSD(agency, unit, shift, area, vehicleID, officer1_ID, officer1_Name, officer2_ID, officer2_Name, camera_ID, gPS_LAT, gPS_LON, gPS_SPD, radar_OWN, radar_TGT, fiveFields, fiveFields_BWC, trigger, timeStamp, textLine, strColor, borderColor, strPos, strFont, displayMode, displayOrder);
        }

        /// <summary>
        /// BWCのSnapShot生成
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="url">url</param>
        /// <param name="charset">charset</param>
        public bool BWCSnapshot(int instance_id, string url, string charset)
        {
            return inCarVideoX.BWCSnapshot(instance_id, url, charset);
        }

        /// <summary>
        /// アスペクト比取得
        /// </summary>
        public double GetAspectRatio()
        {
            return inCarVideoX.GetAspectRatio();
        }

        /// <summary>
        /// メタデータ返却
        /// </summary>
        /// <param name="instanceid">instanceid</param>
        public string GetMetaList(int instanceid)
        {
            return inCarVideoX.GetMetaList(instanceid);
        }

        /// <summary>
        /// メタ情報リスト削除
        /// </summary>
        public bool DeleteMetaList()
        {
            return inCarVideoX.DeleteMetaList();
        }

        /// <summary>
        /// 取得したいURLをメタ情報リストに追加
        /// </summary>
        /// <param name="idNo">idNo</param>
        /// <param name="url">url</param>
        /// <param name="charset">charset</param>
        public bool AddMetaList(int idNo, string url, string charset)
        {
            return inCarVideoX.AddMetaList(idNo, url, charset);
        }

        /// <summary>
        /// メタ情報のバイナリ取得モード指定
        /// </summary>
        /// <param name="mode">mode</param>
        /// 0:HEX値（デフォルト）
        /// 1:BASE64値
        public bool SetRcvMetaBinary(int mode)
        {
            return inCarVideoX.SetRcvMetaBinary(mode);
        }

        /// <summary>
        /// ファイル情報を取得する
        /// </summary>
        /// <param name="url">ディレクトリ指定 ex) '\rec\data'</param>
        /// <param name="charset">charset</param>
        /// <returns>ファイル一覧</returns>
        public string FsGetURL(string url, string charset)
        {
            return inCarVideoX.FsGetURL(url, charset);
        }

        /// <summary>
        /// URLを指定して再生、キャプチャする
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="time_offset">time_offset</param>
        public bool OpenURL(string url, DateTime time_offset)
        {
            return inCarVideoX.OpenURL(url, time_offset);
        }

        /// <summary>
        /// URLを指定して再生、キャプチャする
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="time_offset">time_offset</param>
        public bool OpenURL(string url, string time_offset)
        {
            try
            {
                // DateTime.Parse uses the current culture, so how a string is read depends on
                // system settings. Any parse or control failure is turned into false instead of an
                // exception.
                DateTime time = DateTime.Parse(time_offset);
                return inCarVideoX.OpenURL(url, time);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// メタ情報を取得するログファイルを指定
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="charset">charset</param>
        public bool SetMetaFile(string url, string charset)
        {
            return inCarVideoX.SetMetaFile(url, charset);
        }

        /// <summary>
        /// メインウィンドウの追加(動画用)
        /// </summary>
        /// <param name="hwnd">hwnd</param>
        /// <param name="ch">ch</param>
        /// <param name="left">left</param>
        /// <param name="top">top</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        public int AddVideoWindow(long hwnd, int ch, int left, int top, int width, int height)
        {
            // The window handle is passed as a long, and the returned int is the window identifier
            // that the int-handle overloads below expect.
            return inCarVideoX.AddVideoWindow(hwnd, ch, left, top, width, height);
        }

        /// <summary>
        /// ビデオチャネルを指定
        /// </summary>
        /// <param name="wd">CInCarVideoWindowインスタンス</param>
        /// <param name="channel">ビデオチャネル番号(0～3)</param>
        public bool SetVideoChannel(int wd, int channel)
        {
            return inCarVideoX.SetVideoChannel(wd, channel);
        }

        /// <summary>
        /// ビデオウィンドウインスタンスを破棄する
        /// </summary>
        /// <param name="id">CInCarVideoWindowインスタンス</param>
        public bool RemoveVideoWindow(int id)
        {
            try
            {
                // The timer is started just before the possibly blocking call. If the call takes
                // more than 60 seconds, Elapsed reports a timeout from another thread while this
                // call is still waiting.
                this.tmrAPITimeout.Start();
                bool boRet = inCarVideoX.RemoveVideoWindow(id);
                this.tmrAPITimeout.Stop();
                return boRet;
            }
            finally
            {
                // The finally block stops the timer when the call throws, too. A late timeout is
                // therefore not reported after an exception, and the second Stop after a normal
                // return has no effect.
                this.tmrAPITimeout.Stop();
            }
        }

        /// <summary>
        /// ビデオウィンドウのサイズを変更する
        /// </summary>
        /// <param name="wd">CInCarVideoWindowインスタンス</param>
        /// <param name="left">動画表示エリアの左上Ｘ座標</param>
        /// <param name="top">動画表示エリアの左上Ｙ座標</param>
        /// <param name="width">動画表示エリアの横幅(ピクセル)、負の場合は反転</param>
        /// <param name="height">動画表示エリアの縦幅(ピクセル)、負の場合は反転</param>
        public bool SetVideoRect(int wd, int left, int top, int width, int height)
        {
            try
            {
                // Guarded by the same timer as RemoveVideoWindow. Both calls share the single
                // boSendTimeOutNotify flag, so whichever call times out first is the only one ever
                // reported.
                this.tmrAPITimeout.Start();
                bool boRet = inCarVideoX.SetVideoRect(wd, left, top, width, height);
                this.tmrAPITimeout.Stop();
                return boRet;
            }
            finally
            {
                this.tmrAPITimeout.Stop();
            }
        }

        /// <summary>
        /// ビデオウィンドウを再描画する
        /// </summary>
        /// <param name="handle">CInCarVideoWindowインスタンス</param>
        public bool RedrawWindow(int handle)
        {
            return inCarVideoX.RedrawWindow(handle);
        }

        /// <summary>
        /// ソース開始時刻を取得する。（戻り値）
        /// </summary>
        public DateTime GetStartTime()
        {
            return inCarVideoX.GetStartTime();
        }


        /// <summary>
        /// ソース開始時刻を取得する。（引数出力）
        /// </summary>
        public void GetStartTime(out string datetime)
        {
            // Defaults to an empty string, so callers get "" instead of an exception when there is
            // no instance or the call fails. On success the text uses current-culture DateTime
            // formatting.
            datetime = string.Empty;
            try
            {
                DateTime timedatetime = inCarVideoX.GetStartTime();
                datetime = timedatetime.ToString();
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// ソース終了時刻を取得する。
        /// </summary>
        public DateTime GetEndTime()
        {
            return inCarVideoX.GetEndTime();
        }

        /// <summary>
        /// ソース終了時刻を取得する。（引数出力）
        /// </summary>
        public void GetEndTime(out string endtime)
        {
            // Same pattern as GetStartTime(out string): empty on failure, current-culture text on
            // success.
            endtime = string.Empty;
            try
            {
                DateTime timedatetime = inCarVideoX.GetEndTime();
                endtime = timedatetime.ToString();
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// インカー録画ファイルオープン
        /// </summary>
        /// <param name="url">対象ファイルのURN</param>
        /// <param name="openFlags">オープンフラグ</param>
        /// <param name="charset">charset</param>
        public int FsOpen(string url, int openFlags, string charset)
        {
            return inCarVideoX.FsOpen(url, openFlags, charset);
        }

        /// <summary>
        /// インカー録画ファイルクローズ
        /// </summary>
        /// <param name="fd">FsOpen()で得られるファイルディスクリプタ</param>
        public void FsClose(int fd)
        {
            inCarVideoX.FsClose(fd);
        }

        /// <summary>
        /// FsOpenで開いたファイルの読み込み
        /// </summary>
        /// <param name="fd">FsOpen()で得られるファイルディスクリプタ</param>
        /// <param name="len">読み込みバイト数。</param>
        public object FsRead(int fd, int len)
        {
            return inCarVideoX.FsRead(fd, len);
        }

        /// <summary>
        /// ファイル書き込みオープン
        /// </summary>
        /// <param name="path">書き込み先のパス</param>
        /// <param name="dataLen">書き込みできるサイズ</param>
        public ResultCode FsWriteOpen(string path, out long dataLen)
        {
            return inCarVideoX.FsWriteOpen(path, out dataLen);
        }

        /// <summary>
        /// ファイル書き込みクローズ
        /// </summary>
        /// <param name="path">書き込み先のパス</param>
        public ResultCode FsWriteClose(string path)
        {
            return inCarVideoX.FsWriteClose(path);
        }

        /// <summary>
        /// ファイル書き込み
        /// </summary>
        /// <param name="path">FsWriteOpen()/FsWriteClose()で指定したパス</param>
        /// <param name="fd">FsOpen()で得られるファイルディスクリプタ</param>
        /// <param name="len">書き込みバイト数。最大65536[byte] </param>
        /// <param name="dataLen">書き込みしたバイト数</param>
        public ResultCode FsWrite(string path, int fd, int len, out int dataLen)
        {
            return inCarVideoX.FsWrite(path, fd, len, out dataLen);
        }

        /// <summary>
        /// ファイルポインタをファイルサイズの分だけ移動する
        /// </summary>
        /// <param name="path">FsWriteOpen()/FsWriteClose()で指定したパス</param>
        /// <param name="offset">ファイルサイズ</param>
        /// <param name="origin">シークの始点</param>
        public long FsWriteSeek(string path, long offset, SeekOrigin origin)
        {
            return inCarVideoX.FsWriteSeek(path, offset, origin);
        }

        /// <summary>
        /// ファイルポインタをファイルサイズを指定して移動する
        /// </summary>
        /// <param name="fd">FsOpen()で得られるファイルディスクリプタ</param>
        /// <param name="offset">ファイルポインタを移動する量。</param>
        /// <param name="whence">ファイルポインタの起点</param>
        public bool FsSeekD(int fd, double offset, int whence)
        {
            return inCarVideoX.FsSeekD(fd, offset, whence);
        }

        /// <summary>
        /// ファイルサイズを取得する
        /// </summary>
        /// <param name="url">録画ファイルのURN</param>
        public double FsGetSizeD(string url)
        {
            return inCarVideoX.FsGetSizeD(url);
        }

        /// <summary>
        /// リアルタイム再生を開始する
        /// </summary>
        /// <param name="audio_port1">音声(１ＣＨ)ポート番号</param>
        /// <param name="audio_port2">音声(２ＣＨ)ポート番号</param>
        /// <param name="video_port">映像ポート番号</param>
        public bool OpenRTP(int audio_port1, int audio_port2, int video_port)
        {
            return inCarVideoX.OpenRTP(audio_port1, audio_port2, video_port);
        }

        /// <summary>
        /// リアルタイム再生を開始する
        /// </summary>
        /// <param name="audio_port1">バウンドスピーカー : 音声(１ＣＨ)ポート番号</param>
        /// <param name="audio_port2">バウンドスピーカー : 音声(２ＣＨ)ポート番号</param>
        /// <param name="audio_port3">指向性マイクデータ : 音声(３ＣＨ)ポート番号</param>
        /// <param name="audio_port4">指向性マイクデータ : 音声(４ＣＨ)ポート番号</param>
        /// <param name="video_port1">抜き映像ポート番号１</param>
        /// <param name="video_port2">抜き映像ポート番号２</param>
        public bool OpenRTP2(int audio_port1, int audio_port2, int audio_port3, int audio_port4, int video_port1, int video_port2)
        {
            return inCarVideoX.OpenRTP2(audio_port1, audio_port2, audio_port3, audio_port4, video_port1, video_port2);
        }

        /// <summary>
        /// 再生、キャプチャを終了します
        /// </summary>
        public void Close()
        {
            inCarVideoX.Close();
        }

        /// <summary>
        /// スナップショット
        /// </summary>
        /// <param name="filename">ＢＭＰ形式ファイル名</param>
        public bool SnapShot(string filename)
        {
            return inCarVideoX.SnapShot(filename);
        }

        /// <summary>
        /// スナップショット放出位置フレーム番号取得
        /// </summary>
        public int GetSnapShotFrameNumber()
        {
            return inCarVideoX.GetSnapShotFrameNumber();
        }

        /// <summary>
        /// メタ情報をＸＭＬ形式で保存する。
        /// </summary>
        /// <param name="url">メタ情報ファイルのＵＲＬ</param>
        /// <param name="filename">ＸＭＬ形式を保存するファイル名</param>
        public bool SaveXML(string url, string filename)
        {
            return inCarVideoX.SaveXML(url, filename);
        }

        /// <summary>
        /// ＸＭＬメタ情報から任意の要素を取得する
        /// </summary>
        /// <param name="filename">ＸＭＬ形式メタ情報ファイル</param>
        /// <param name="tag">要素を指定するためのＸＰａｔｈ</param>
        public string GetXMLElement(string filename, string tag)
        {
            return inCarVideoX.GetXMLElement(filename, tag);
        }

        /// <summary>
        /// アップ開始
        /// </summary>
        /// <param name="id">要求CMD</param>
        /// <param name="url">対象ファイルの名称</param>
        /// <param name="path">ダウンロードするファイルを保存するフォルダのパス</param>
        /// <param name="options">オプション</param>
        public bool UpStart(int id, string url, string path, int options)
        {
            return inCarVideoX.UpStart(id, url, path, options);
        }

        /// <summary>
        /// アスペクト比を設定
        /// </summary>
        /// <param name="ratio">アスペクト比</param>
        public bool SetAspectRatio(double ratio)
        {
            return inCarVideoX.SetAspectRatio(ratio);
        }

        /// <summary>
        /// 外部装置へ接続要求送信(複数台接続用)
        /// </summary>
        /// <param name="ip">外部装置のＩＰアドレス</param>
        /// <param name="port">イベントサーバのコマンドポート番号</param>
        /// <param name="systemName">PC名称</param>
        public int EvConnectServerEx(string ip, int port, string systemName)
        {
            return inCarVideoX.EvConnectServerEx(ip, port, systemName);
        }

        /// <summary>
        /// 外部装置の切断
        /// </summary>
        /// <param name="handle">接続ハンドル(接続データの管理番号)</param>
        public bool EvDisconnectEx(int handle)
        {
            return inCarVideoX.EvDisconnectEx(handle);
        }

        /// <summary>
        /// 外部装置へ要求送信
        /// </summary>
        public object EvSendRequestEx(int handle, object args)
        {
            return inCarVideoX.EvSendRequestEx(handle, args);
        }

        /// <summary>
        /// 外部装置へ通知送信
        /// </summary>
        public bool EvSendNotifyEx(int handle, object args)
        {
            return inCarVideoX.EvSendNotifyEx(handle, args);
        }

        /// <summary>
        /// アップ停止
        /// </summary>
        /// <param name="id">要求CMD</param>
        /// <param name="stopMode">ダウンロードの停止状態</param>
        public bool UpStop(int id, int stopMode)
        {
            return inCarVideoX.UpStop(id, stopMode);
        }

        /// <summary>
        /// ダウンロードの状態
        /// </summary>
        /// <returns>0x0000：待機時 / 0x1000：ダウンロード実行中 / 0x2000：ダウンロード終了中 / 0x4000：ダウンロード一時停止中</returns>
        public int UpGetStatus(int id)
        {
            return inCarVideoX.UpGetStatus(id);
        }

        /// <summary>
        /// リアルタイム再生が有効か調べます
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        public bool IsActive(int instanceId)
        {
            return inCarVideoX.IsActive(instanceId);
        }

        /// <summary>
        /// 現在の再生状態を返却する
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        public int PlayFlags(int instanceId)
        {
            return inCarVideoX.PlayFlags(instanceId);
        }

        /// <summary>
        /// 再生時刻を返却する
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        public string PlayTime(int instanceId)
        {
            return inCarVideoX.PlayTime(instanceId);
        }

        /// <summary>
        /// 開始時刻取得
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public string GetStartTime(int instanceId)
        {
            return inCarVideoX.GetStartTime(instanceId);
        }

        /// <summary>
        /// 終了時刻取得
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public string GetEndTime(int instanceId)
        {
            return inCarVideoX.GetEndTime(instanceId);
        }

        /// <summary>
        /// スナップショット放出位置UTC取得
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public string GetSnapshotTime(int instanceId)
        {
            return inCarVideoX.GetSnapshotTime(instanceId);
        }

        /// <summary>
        /// スナップショット放出位置UTC取得
        /// </summary>
        /// <returns>DateTime</returns>
        public DateTime GetSnapShotTime()
        {
            return inCarVideoX.GetSnapShotTime();
        }

        /// <summary>
        /// スナップショット放出位置フレーム番号取得
        /// </summary>
        public int GetSnapShotFrameNumber(int instanceId)
        {
            return inCarVideoX.GetSnapShotFrameNumber(instanceId);
        }

        /// <summary>
        /// フレームレート取得
        /// </summary>
        /// <param name="ch">ビデオCH番号</param>
        public double GetFrameRate(int ch)
        {
            return inCarVideoX.GetFrameRate(ch);
        }

        /// <summary>
        /// 再生開始・終了ＵＴＣの設定
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="play_start">再生開始ＵＴＣ yyyy/MM/dd HH:mm:ss:fff</param>
        /// <param name="play_end">再生終了ＵＴＣ yyyy/MM/dd HH:mm:ss:fff</param>    
        public bool SetPlayTimeRange(int instanceId, string play_start, string play_end)
        {
            return inCarVideoX.SetPlayTimeRange(instanceId, play_start, play_end);
        }

        /// <summary>
        /// 再生間隔の取得
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="time_flg">再生開始終了指定
        /// 0 再生開始ＵＴＣ
        /// 1 再生終了ＵＴＣ　
        /// 2 再生開始終了ＵＴＣ</param>
        public string GetPlayTimeRange(int instanceId, int time_flg)
        {
            return inCarVideoX.GetPlayTimeRange(instanceId, time_flg);
        }

        /// <summary>
        /// シンク再生
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="jump_time">基準時刻ＵＴＣ yyyy/MM/dd HH:mm:ss:fff</param>
        public bool PlaySyncJump(int instanceId, string jump_time)
        {
            return inCarVideoX.PlaySyncJump(instanceId, jump_time);
        }

        /// <summary>
        /// スナップショットを任意のフォーマットで保存
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="utc_time">放出位置</param>
        /// <param name="file_name">保存ファイル名</param>
        /// <param name="format">指定画像フォーマット</param>
        /// フォーマット	値
        /// BMP				0
        /// PNG				1
        /// JPEG			2
        public bool SaveThumbnail(int instanceId, string utc_time, string file_name, int format)
        {
            return inCarVideoX.SaveThumbnail(instanceId, utc_time, file_name, format);
        }

        /// <summary>
        /// リアルタイム再生を開始する
        /// </summary>
        /// <param name="port_no">ポート番号</param>
        /// <param name="range">レンジ</param>
        public bool OpenRTP3(int port_no, int range)
        {
            return inCarVideoX.OpenRTP3(port_no, range);
        }

        /// <summary>
        /// ビデオサーバとの接続を開始する。
        /// </summary>
        /// <param name="appType">VideoCtrlAppのタイプ</param>
        public bool VSStart(int appType)
        {
            return inCarVideoX.VSStart(appType);
        }

        /// <summary>
        /// ビデオサーバとの接続を終了する。
        /// </summary>
        public bool VSStop()
        {
            return inCarVideoX.VSStop();
        }

        /// <summary>
        /// 決められたインスタンスを巻き戻す
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        /// <param name="mode">再生速度</param>
        /// １倍速:0
        /// ２倍速:1
        /// ４倍速:2
        /// ８倍速:3
        /// １６倍速:4
        public bool FastBackward(int instanceId, int mode)
        {
            return inCarVideoX.FastBackward(instanceId, mode);
        }

        /// <summary>
        /// 決められたインスタンスを早送りする
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        /// <param name="mode">再生速度</param>
        /// １倍速:0
        /// ２倍速:1
        /// ４倍速:2
        /// ８倍速:3
        /// １６倍速:4
        public bool FastForward(int instanceId, int mode)
        {
            return inCarVideoX.FastForward(instanceId, mode);
        }

        /// <summary>
        /// ジャンプ
        /// </summary>
        /// <param name="instanceId">インスタンスＩＤ</param>
        /// <param name="utc_time">放出位置</param>
        public bool Jump(int instanceId, string utc_time)
        {
            return inCarVideoX.Jump(instanceId, utc_time);
        }

        /// <summary>
        /// 次のフレームを再生
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool NextFrame(int instanceId)
        {
            return inCarVideoX.NextFrame(instanceId);
        }

        /// <summary>
        /// ポーズ
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool Pause(int instanceId)
        {
            return inCarVideoX.Pause(instanceId);
        }

        /// <summary>
        /// 再生を開始する。
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool Play(int instanceId)
        {
            return inCarVideoX.Play(instanceId);
        }

        /// <summary>
        /// ビデオ再生UTCを指定して再生を開始する。
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool PlayByTime(int instanceId, string utc_time)
        {
            return inCarVideoX.PlayByTime(instanceId, utc_time);
        }

        /// <summary>
        /// 前のフレームを再生
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool PrevFrame(int instanceId)
        {
            return inCarVideoX.PrevFrame(instanceId);
        }

        /// <summary>
        /// スロー再生
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="direction">direction</param>
        /// ０：順方向
        /// １：逆方向
        /// <param name="mode">mode</param>
        /// ０：１/２倍速
        /// １：１/４倍速
        public bool SlowPlay(int instanceId, int direction, int mode)
        {
            return inCarVideoX.SlowPlay(instanceId, direction, mode);
        }

        /// <summary>
        /// スナップショットをとる
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="file_name">フルパスのファイル名</param>
        /// <param name="format">format</param>
        public bool SnapShot(int instanceId, string file_name, int format)
        {
            return inCarVideoX.SnapShot(instanceId, file_name, format);
        }

        /// <summary>
        /// 再生を終了する。
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool Stop(int instanceId)
        {
            return inCarVideoX.Stop(instanceId);
        }

        /// <summary>
        /// 再生リストを作成する
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="file_no">file_no</param>
        /// <param name="filepass">filepass</param>
        /// <param name="file_start">file_start</param>
        /// yyyy/mm/dd hh:mm::ss:fff形式
        public bool AddPlayList(int instanceId, int file_no, string filepass, string file_start)
        {
            return inCarVideoX.AddPlayList(instanceId, file_no, filepass, file_start);
        }

        /// <summary>
        /// 再生リストを削除
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        public bool DeletePlayList(int instanceId)
        {
            return inCarVideoX.DeletePlayList(instanceId);
        }

        /// <summary>
        /// ファイルパス、ファイル開始時刻取得
        /// </summary>
        /// <param name="instanceId">instanceId</param>
        /// <param name="file_no">file_no</param>
        public string GetPlayList(int instanceId, int file_no)
        {
            return inCarVideoX.GetPlayList(instanceId, file_no);
        }

        /// <summary>
        /// 外部装置にパラメータを送信
        /// </summary>
        /// <param name="name">対象のident(所属)名</param>
        /// <param name="value">対象の値</param>
        public bool VpuEvControl_SetParam(string name, string value)
        {
            return inCarVideoX.VpuEvControl_SetParam(name, value);
        }

        /// <summary>
        /// 外部装置にパラメータを送信
        /// </summary>
        /// <param name="aPrmList">設定パラメータリスト</param>
        /// <param name="aLogBulk">一括ログ出力</param>
        /// <param name="boNoLog">ログ無し</param>
        public bool VpuEvControl_SetParams(List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog)
        {
            return inCarVideoX.VpuEvControl_SetParams(aPrmList, aLogBulk, boNoLog);
        }

        /// <summary>
        /// 外部装置の切断
        /// </summary>
        public bool VpuEvControl_EVDisconnect()
        {
            return inCarVideoX.VpuEvControl_EVDisconnect();
        }

        /// <summary>
        /// 外部装置の生存確認
        /// </summary>
        /// <param name="vaArgs">可変長対応各種変数</param>
        public bool VpuEvControl_EVIsAlive(params object[] vaArgs)
        {
            return inCarVideoX.VpuEvControl_EVIsAlive(vaArgs);
        }

        /// <summary>
        /// 外部装置へ要求送信
        /// </summary>
        /// <param name="vaArgs">可変長対応各種変数</param>
        public object VpuEvControl_EVSendRequest(params object[] vaArgs)
        {
            return inCarVideoX.VpuEvControl_EVSendRequest(vaArgs);
        }

        /// <summary>
        /// 外部装置へ通知送信
        /// </summary>
        /// <param name="vaArgs">可変長対応各種変数</param>
        public bool VpuEvControl_EVSendNotify(params object[] vaArgs)
        {
            return inCarVideoX.VpuEvControl_EVSendNotify(vaArgs);
        }

        /// <summary>
        /// 外部装置との接続待受のIP＆ポート番号
        /// </summary>
        public string VpuEvControl_GetPIOpenAddr()
        {
            return inCarVideoX.VpuEvControl_GetPIOpenAddr();
        }

        /// <summary>
        /// 外部装置の切断(個別)
        /// </summary>
        /// <param name="ihandle">セッションＩＤ</param>
        public bool EvDisconnectServerEx(int ihandle)
        {
            return inCarVideoX.EvDisconnectServerEx(ihandle);
        }

        /// <summary>
        /// Event通知
        /// </summary>
        /// <param name="ihandle">セッションＩＤ</param>
        /// <param name="vaArgs">可変長対応各種変数</param>
        public bool EvSendNotifyEx(int ihandle, params object[] vaArgs)
        {
            return inCarVideoX.EvSendNotifyEx(ihandle, vaArgs);
        }

        /// <summary>
        /// Event要求
        /// </summary>
        /// <param name="ihandle">ihandle</param>
        /// <param name="vaArgs">vaArgs</param>
        public object EvSendRequestEx(int ihandle, params object[] vaArgs)
        {
            return inCarVideoX.EvSendRequestEx(ihandle, vaArgs);
        }

        /// <summary>
        /// Event応答
        /// </summary>
        /// <param name="ihandle">セッションＩＤ</param>
        /// <param name="code">code</param>
        /// <param name="vaArgs">可変長対応各種変数</param>
        public bool EvSendResponseEx(int ihandle, int code, params object[] vaArgs)
        {
            return inCarVideoX.EvSendResponseEx(ihandle, code, vaArgs);
        }

        /// <summary>
        /// 外部装置への接続要求送信
        /// </summary>
        public long VpuEvControl_EVConnectServer()
        {
            return inCarVideoX.VpuEvControl_EVConnectServer();
        }

        /// <summary>
        /// 外部装置の切断
        /// </summary>
        public bool VpuEvControl_EVDisconnectServer()
        {
            return inCarVideoX.VpuEvControl_EVDisconnectServer();
        }

        /// <summary>
        /// 通知用ウィンドウハンドルを設定する
        /// </summary>
        /// <param name="vWnd">ウィンドウハンドル</param>
        public bool VpuEvControl_SetEventWnd(object vWnd)
        {
            return inCarVideoX.VpuEvControl_SetEventWnd(vWnd);
        }

        /// <summary>
        /// ビデオウィンドウインスタンスを生成する
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        /// <param name="hWnd">表示先ウィンドウハンドル</param>
        /// <param name="width">動画表示エリアの横幅(ピクセル)、負の場合は反転</param>
        /// <param name="height">動画表示エリアの縦幅(ピクセル)、負の場合は反転</param>
        public bool AddVideoWindow(int instanceId, long hWnd, int width, int height)
        {
            return inCarVideoX.AddVideoWindow(instanceId, hWnd, width, height);
        }

        /// <summary>
        /// 再生モジュールインスタンスを生成する
        /// </summary>
        /// <param name="sourceType">ソースのタイプ指定取得</param>
        /// <param name="channel">ビデオチャネル番号(0～3)</param>
        public int AddPlayModule(int sourceType, int channel)
        {
            return inCarVideoX.AddPlayModule(sourceType, channel);
        }

        /// <summary>
        /// 再生モジュールインスタンスを削除する
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        public bool RemovePlayModule(int instanceId)
        {
            return inCarVideoX.RemovePlayModule(instanceId);
        }

        /// <summary>
        /// ビデオウィンドウのサイズを変更する
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        /// <param name="width">動画表示エリアの横幅(ピクセル)、負の場合は反転</param>
        /// <param name="height">動画表示エリアの縦幅(ピクセル)、負の場合は反転</param>
        public bool SetVideoRect(int instanceId, int width, int height)
        {
            return inCarVideoX.SetVideoRect(instanceId, width, height);
        }

        /// <summary>
        /// ビデオウィンドウを再描画する
        /// </summary>
        public bool RedrawWindow()
        {
            return inCarVideoX.RedrawWindow();
        }

        /// <summary>
        /// ビデオウィンドウの背景色を塗りつぶす
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        /// <param name="color">描画する色</param>
        public bool SetBackColor(int instanceId, int color)
        {
            return inCarVideoX.SetBackColor(instanceId, color);
        }

        /// <summary>
        /// 画像をクリアする
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        public bool ClearImage(int instanceId)
        {
            return inCarVideoX.ClearImage(instanceId);
        }

        /// <summary>
        /// 音声出力
        /// </summary>
        /// <param name="instanceId">StartPlayModuleが返却するインスタンスID</param>
        /// <param name="volume">volume</param>
        /// <param name="barance">barance</param>
        public bool SetAudioVolume(int instanceId, int volume, int barance)
        {
            return inCarVideoX.SetAudioVolume(instanceId, volume, barance);
        }

        /// <summary>
        /// 多面鏡映像表示の表示モード変更
        /// </summary>
        /// <param name="viewModeNum">表示モード</param>
        /// <param name="movement">movement</param>
        public bool SetCameraViewMode(int? viewModeNum, int movement)
        {
            
            // A null view mode returns false without calling the control. Any other value is
            // unwrapped and passed through.
            if (viewModeNum != null)
            {
                int viewmode = (int)viewModeNum;
                return inCarVideoX.SetCameraViewMode(viewmode, movement);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// MP4データ用　VSTカメラ分割画面を選択した場合の再生位置を設定・読出し
        /// </summary>
        public bool SetPartialMovePos(int movement)
        {
            return inCarVideoX.SetPartialMovePos(movement);
        }

        /// <summary>
        /// ActiveXのインスタンスを取得する。
        /// </summary>
        public Control GetInstance()
        {
            return inCarVideoX.GetInstance();
        }

        /// <summary>
        /// ウィンドウに追加する。
        /// </summary>
        public void AddToControl(Control ctl)
        {
            inCarVideoX.AddToControl(ctl);
        }

        /// <summary>
        /// 初期化を開始する。
        /// </summary>
        public void BeginInit()
        {
            inCarVideoX.BeginInit();
        }

        /// <summary>
        /// 初期化を終了する。
        /// </summary>
        public void EndInit()
        {
            inCarVideoX.EndInit();
        }

        /// <summary>
        /// 使用するＡＰＩパラメータを設定する。
        /// </summary>
        /// <param name="name">対象のident(所属)名。</param>
        /// <param name="value">value。</param>
        public bool SetParam(string name, string value)
        {
            return inCarVideoX.SetParam(name, value);
        }

        /// <summary>
        /// SetParamBulkを実行する。
        /// </summary>
        /// <param name="aPrmList">設定パラメータリスト。</param>
        /// <param name="aLogBulk">一括ログ出力。</param>
        /// <param name="boNoLog">ログ無し。</param>
        public bool SetParams(List<SetParamData> aPrmList, bool aLogBulk, bool boNoLog)
        {
            return inCarVideoX.SetParams(aPrmList, aLogBulk, boNoLog);
        }

        /// <summary>
        /// 再生を開始する。
        /// </summary>
        public bool Play()
        {
            return inCarVideoX.Play();
        }

        /// <summary>
        /// ポーズを実行する。
        /// </summary>
        public void Pause()
        {
            inCarVideoX.Pause();
        }

        /// <summary>
        /// 再生を終了する。
        /// </summary>
        public void Stop()
        {
            inCarVideoX.Stop();
        }

        /// <summary>
        /// 次のフレームを再生する。
        /// </summary>
        public bool NextFrame()
        {
            return inCarVideoX.NextFrame();
        }

        /// <summary>
        /// 前のフレームを再生する。
        /// </summary>
        public bool PrevFrame()
        {
            return inCarVideoX.PrevFrame();
        }

        /// <summary>
        /// 早送りを実行する。
        /// </summary>
        /// <param name="speed">再生速度。</param>
        public bool FastForward(int speed)
        {
            return inCarVideoX.FastForward(speed);
        }

        /// <summary>
        /// 巻き戻しを実行する。
        /// </summary>
        /// <param name="speed">再生速度。</param>
        public bool FastBackward(int speed)
        {
            return inCarVideoX.FastBackward(speed);
        }

        /// <summary>
        /// スロー再生を実行する。
        /// </summary>
        /// <param name="speed">再生速度。</param>
        public bool SlowPlay(int speed)
        {
            return inCarVideoX.SlowPlay(speed);
        }

        /// <summary>
        /// ジャンプする。
        /// </summary>
        /// <param name="time">日時。</param>
        public bool Jump(DateTime time)
        {
            return inCarVideoX.Jump(time);
        }

        /// <summary>
        /// ジャンプする。
        /// </summary>
        /// <param name="time">日時。</param>
        public bool Jump(string time)
        {
            try
            {
                // Same parsing as OpenURL(string, string): current-culture DateTime.Parse, with
                // any failure returned as false.
                DateTime datetime = DateTime.Parse(time);
                return inCarVideoX.Jump(datetime);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 再生中の日時を返却する。
        /// </summary>
        public DateTime PlayTime()
        {
            return inCarVideoX.PlayTime();
        }

        /// <summary>
        /// 再生中の日時を返却する。
        /// </summary>
        public void PlayTime(out string playtime)
        {
            // Empty on failure, and current-culture text from the control's PlayTime on success.
            playtime = string.Empty;
            try
            {
                DateTime timedatetime = inCarVideoX.PlayTime();
                playtime = timedatetime.ToString();
            }
            catch
            {
                // nop
            }
        }

        /// <summary>
        /// リアルタイム再生が有効か調べる。
        /// </summary>
        public bool IsActive()
        {
            return inCarVideoX.IsActive();
        }

        /// <summary>
        /// 現在の再生状態を返却する。
        /// </summary>
        public int PlayFlags()
        {
            return inCarVideoX.PlayFlags();
        }

        /// <summary>
        /// 音声出力を切り替える。
        /// </summary>
        /// <param name="channel">チャンネル。</param>
        /// <param name="mode">モード。</param>
        public bool SelectAudio(int channel, int mode)
        {
            return inCarVideoX.SelectAudio(channel, mode);
        }

        /// <summary>
        /// 画面を非表示とする。
        /// </summary>
        public void Hide()
        {
            inCarVideoX.Hide();
        }

        /// <summary>
        /// 画像画面クリア。
        /// </summary>
        public void ClearImage20()
        {
            // Paints over the control directly instead of asking it to clear itself. If the
            // wrapper returns no control, nothing is painted.
            Control axCtrl = inCarVideoX.GetInstance();
            if (axCtrl == null)
            {
                return;
            }
            using (var g = System.Drawing.Graphics.FromHwnd(axCtrl.Handle))
            {
                // The rectangle covers the control's full client size from the origin, so the
                // whole video area is filled black. The Graphics object is disposed by the using
                // block.
                g.FillRectangle(System.Drawing.Brushes.Black, new System.Drawing.Rectangle(0, 0, axCtrl.Width, axCtrl.Height));
            }
        }

        /// <summary>
        /// 再生を開始する。
        /// </summary>
        public bool Play20()
        {
            // Makes the same call as the parameterless Play.
            return inCarVideoX.Play();
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        public void OutputLog(string log)
        {
            // 何もしない
        }

        /// <summary>
        /// 再生中のオブジェクトの再生時間を返却する (MP4)
        /// </summary>
        /// <param name="instance_id">インスタンスID。</param>
        public string PlayTimeMP4(int instance_id)
        {
            return inCarVideoX.PlayTimeMP4(instance_id);
        }


        /// <summary>
        /// 開始時刻取得 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        public string GetStartTimeMP4(int instance_id)
        {
            return inCarVideoX.GetStartTimeMP4(instance_id);
        }

        /// <summary>
        /// 終了時刻取得 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        public string GetEndTimeMP4(int instance_id)
        {
            return inCarVideoX.GetEndTimeMP4(instance_id);
        }

        /// <summary>
        /// スナップショット放出位置時刻取得 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        public string GetSnapShotTimeMP4(int instance_id)
        {
            return inCarVideoX.GetSnapShotTimeMP4(instance_id);
        }

        /// <summary>
        /// 再生開始・終了時刻の設定
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="play_end">再生終了時刻</param>
        public bool SetPlayTimeRangeMP4(int instance_id, string play_end)
        {
            return inCarVideoX.SetPlayTimeRangeMP4(instance_id, play_end);
        }

        /// <summary>
        /// 再生間隔の取得
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        public string GetPlayTimeRangeMP4(int instance_id)
        {
            return inCarVideoX.GetPlayTimeRangeMP4(instance_id);
        }

        /// <summary>
        /// シンク再生 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="jump_time">jump_time</param>
        public bool PlaySyncJumpMP4(int instance_id, string jump_time)
        {
            return inCarVideoX.PlaySyncJumpMP4(instance_id, jump_time);
        }

        /// <summary>
        /// スナップショットを任意のフォーマットで保存 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="process_time">process_time</param>
        /// <param name="file_name">保存ファイル名</param>
        /// <param name="format">指定画像フォーマット</param>
        public bool SaveThumbnailMP4(int instance_id, string process_time, string file_name, int format)
        {
            return inCarVideoX.SaveThumbnailMP4(instance_id, process_time, file_name, format);
        }

        /// <summary>
        /// ジャンプ (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="process_time">process_time</param>
        public bool JumpMP4(int instance_id, string process_time)
        {
            return inCarVideoX.JumpMP4(instance_id, process_time);
        }

        /// <summary>
        /// 指定時間秒数分再生 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="process_time">process_time</param>
        public bool PlayByTimeMP4(int instance_id, string process_time)
        {
            return inCarVideoX.PlayByTimeMP4(instance_id, process_time);
        }

        /// <summary>
        /// 再生リストを作成 (MP4)
        /// </summary>
        /// <param name="instance_id">instance_id</param>
        /// <param name="file_no">file_no</param>
        /// <param name="filepass">filepass</param>
        /// <param name="file_start">file_start</param>
        public bool AddPlayListMP4(int instance_id, int file_no, string filepass, string file_start)
        {
            return inCarVideoX.AddPlayListMP4(instance_id, file_no, filepass, file_start);
        }

        /// <summary>
        /// 外部装置への接続状態で、
        /// 特定の装置へ接続した場合に返却されるハンドルを返却します
        /// </summary>
        /// <param name="ip">外部装置のＩＰアドレス</param>
        /// <param name="port">外部装置のポート番号</param>
        /// <param name="systemName">機器固有の名前称</param>
        public int EvScanAuthEx(string ip, int port, string systemName)
        {
            return inCarVideoX.EvScanAuthEx(ip, port, systemName);
        }

        /// <summary>
        /// 外部装置への接続要求送信（複数台用、認証あり）
        /// </summary>
        public string EvGetChallengeCodeEx()
        {
            return inCarVideoX.EvGetChallengeCodeEx();
        }

        /// <summary>
        /// 外部装置への接続要求送信（複数台用、認証あり）
        /// </summary>
        /// <param name="ip">外部装置のＩＰアドレス</param>
        /// <param name="port">イベントサーバのコマンドポート番号</param>
        /// <param name="systemName">PC名称</param>
        /// <param name="rcode">認証パスワード</param>
        public int EvConnectServerEx_Auth(string ip, int port, string systemName, string rcode)
        {
            return inCarVideoX.EvConnectServerEx_Auth(ip, port, systemName, rcode);
        }

        /// <summary>
        /// 外部装置への認証登録（複数台用）
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="systemName"></param>
        public int EvRegisterAuthEx(string ip, int port, string systemName)
        {
            return inCarVideoX.EvRegisterAuthEx(ip, port, systemName);
        }

        /// <summary>
        /// 外部装置の認証接続状態を検索する
        /// </summary>
        public long VpuEvControl_EVScanAuth()
        {
            return inCarVideoX.VpuEvControl_EVScanAuth();
        }

        /// <summary>
        /// 外部装置への認証番号を取得する
        /// </summary>
        public string VpuEvControl_EVGetChallengeCode()
        {
            return inCarVideoX.VpuEvControl_EVGetChallengeCode();
        }

        /// <summary>
        /// 外部装置への接続要求送信(認証あり)
        /// </summary>
        /// <param name="rcode">RCODE パスワード</param>
        public long VpuEvControl_EVConnectServerAuth(string rcode)
        {
            return inCarVideoX.VpuEvControl_EVConnectServerAuth(rcode);
        }

        /// <summary>
        /// 外部装置への認証登録
        /// </summary>
        public long VpuEvControl_EVRegisterAuth()
        {
            return inCarVideoX.VpuEvControl_EVRegisterAuth();
        }

        /// <summary>
        /// 外部装置の見つかった数を返す
        /// </summary>
        public int VpuEvControl_GetEVSearchNum(bool boNoLog)
        {
            return inCarVideoX.VpuEvControl_GetEVSearchNum(boNoLog);
        }

        /// <summary>
        /// 外部装置の検索結果の取得
        /// </summary>
        /// <param name="num">num</param>
        /// <param name="boNoLog">boNoLog</param>
        /// <param name="ipAddr">ipAddr</param>
        /// <param name="serialNo">serialNo</param>
        /// <param name="canID">canID</param>
        public long VpuEvControl_GetEVSearchResult(int num, bool boNoLog, out string ipAddr, out string serialNo, out string canID)
        {
            return inCarVideoX.VpuEvControl_GetEVSearchResult(num, boNoLog, out ipAddr, out serialNo, out canID);
        }

        /// <summary>
        /// 外部装置の検索
        /// </summary>
        /// <param name="boNoLog">boNoLog</param>
        public int VpuEvControl_EVSearchDevice(bool boNoLog)
        {
            return inCarVideoX.VpuEvControl_EVSearchDevice(boNoLog);
        }

        /// <summary>
        /// 外部装置の生存確認 with BWC
        /// </summary>
        public bool VpuEvControl_EVIsAliveBWC()
        {
            return inCarVideoX.VpuEvControl_EVIsAliveBWC();
        }

        /// <summary>
        /// ノイズキャンセル要求送信
        /// </summary>
        /// <param name="instance_id">インスタンスID。</param>
        /// <param name="effectMode">effectMode</param>
        public bool NoiseReductionMode(int instance_id, int effectMode)
        {
            return inCarVideoX.NoiseReductionMode(instance_id, effectMode);
        }

        /// <summary>
        /// 指向性マイク設定を設定する
        /// </summary>
        /// <param name="instance_id">インスタンスID。</param>
        /// <param name="dAngleH">dAngleH</param>
        /// <param name="dAngleV">dAngleV</param>
        /// <param name="directionNo">directionNo</param>
        public bool MicBFAngle(int instance_id, double dAngleH, double dAngleV, int directionNo)
        {
            return inCarVideoX.MicBFAngle(instance_id, dAngleH, dAngleV, directionNo);
        }

        /// <summary>
        /// 再生映像の表示方法設定
        /// </summary>
        /// <param name="instance_id">インスタンスID。</param>
        /// <param name="format">format</param>	
        public bool SetStreamFormat(int instance_id, int format)
        {
            return inCarVideoX.SetStreamFormat(instance_id, format);
        }

        //=========================================================
        // プライベートメソッド
        //=========================================================
        //
        /// MetaData受信
        //
        private void ActX_OnMetaData(int object_num, string timestamp, string strElements)
        {
            // Metadata is forwarded only on the FE screen, which is one of the two screens for
            // which _createInstance fetched aplActXRcvr.
            if (this.screenType == ScreenType.FE)
            {
                aplActXRcvr.ActX_OnMetaData(this._actXKey, object_num, timestamp, strElements);
            }
        }

        //
        /// 映像表示正常完了
        //
        private void ActX_OnFrameReceived(int object_num, string timestamp)
        {
            if (this.screenType == ScreenType.FE)
            {
                // The flag drops frame events that arrive while a forward is still running, for
                // example when the receiver call pumps messages and the control raises another
                // frame.
                if (!actXOnFrameReceived)
                {
                    actXOnFrameReceived = true;
                    aplActXRcvr.ActX_OnFrameReceived(_actXKey, object_num, timestamp);
                    actXOnFrameReceived = false;
                }
            }
        }

        //
        /// Flags変更通知
        //
        private void ActX_OnFlagsChanged(int object_num, string timestamp, uint gpi, uint flags)
        {
            if (this.screenType == ScreenType.FE)
            {
                aplActXRcvr.ActX_OnFlagsChanged(_actXKey, object_num, timestamp, gpi, flags);
            }
        }

        //
        /// 再生時間変更通知
        //
        private void ActX_OnUTCChanged(int object_num, string timestamp, uint gpi, uint flags)
        {
            if (this.screenType == ScreenType.FE)
            {
                if (!actXOnUTCChanged)
                {
                    // Same guard pattern as ActX_OnFrameReceived, applied to UTC-change
                    // forwarding.
                    actXOnUTCChanged = true;
                    aplActXRcvr.ActX_OnUTCChanged(_actXKey, object_num, timestamp, gpi, flags);
                    actXOnUTCChanged = false;
                }
            }
        }

        //
        /// 再生時間変更通知 （MP4）
        //
        private void ActX_OnTimeChangedMP4(int object_num, string timestamp, uint gpi, uint flags)
        {
            // MP4 time events are forwarded for the FE and MP4 screens, for which the
            // receiver API is fetched.
            if (this.screenType == ScreenType.FE || this.screenType == ScreenType.MP4)
            {
                aplActXRcvr.ActX_OnTimeChangedMP4(_actXKey, object_num, timestamp, gpi, flags);
            }
        }

        //
        /// Up event 受信
        //
        private void ActX_OnUpEvent(int id, int code)
        {
            if (this.screenType == ScreenType.FE)
            {
                // Upload events reach the receiver only on the FE screen. The Ver25 handler passes
                // the control's event code here as the code argument.
                aplActXRcvr.ActX_OnUpEvent(_actXKey, id, code);
            }
        }

        //
        /// 外部装置の接続通知
        //
        private void ActX_OnVpuEvConnect(int handle, string ip, string mac, string systemName, string version)
        {
            if (this.screenType == ScreenType.FE)
            {
                aplActXRcvr.ActX_OnVpuEvConnect(_actXKey, handle, ip, mac, systemName, version);
            }
        }

        //
        /// 外部装置の切断通知
        //
        private void ActX_OnVpuEvDisconnect(bool isDialogShow)
        {
            if (this.screenType == ScreenType.FE)
            {
                // The isDialogShow flag is true when the control itself raised the disconnect, and
                // false when WindowUnlockStartPlay reports the disconnect after a recreation.
                aplActXRcvr.ActX_OnVpuEvDisconnect(_actXKey, isDialogShow);
            }
        }

        //
        /// 外部装置の切断通知(個別)
        //
        private void ActX_OnVpuEvDisconnectEx(int handle)
        {
            if (this.screenType == ScreenType.FE)
            {
                aplActXRcvr.ActX_OnVpuEvDisconnectEx(_actXKey, handle);
            }
        }

        //
        /// 受信したEVENTを受信
        //
        private void ActX_OnVpuEvNotify(object msg)
        {
            if (this.screenType == ScreenType.FE)
            {
                // msg is expected to be an object array whose elements are strings. A non-array
                // msg or a non-string element makes the cast throw InvalidCastException, and a
                // null element stays null in param.
                object[] value = (object[])msg;
                string[] param = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    param[i] = (string)value[i];
                }
                // The same param array is delivered to each RecorderNet endpoint whose actXKey
                // equals this instance's key. If both keys match, both endpoints receive it.
                if (RecorderNet._vpuNet != null && _actXKey.Equals(RecorderNet._vpuNet.actXKey))
                {
                    RecorderNet._vpuNet.InCarVideoX_OnNotify_Main(param);
                }
                if (RecorderNet._bwcNet != null && _actXKey.Equals(RecorderNet._bwcNet.actXKey))
                {
                    RecorderNet._bwcNet.InCarVideoX_OnNotify_Main(param);
                }
            }
        }

        //
        /// 受信したEvent (ハンドル付き)を受信
        //
        private void ActX_OnVpuEvNotifyEx(int handle, object msg)
        {
            if (this.screenType == ScreenType.FE)
            {
                object[] value = (object[])msg;
                string[] param = new string[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    param[i] = (string)value[i];
                }
                // Delivery works the same way as in ActX_OnVpuEvNotify: routing depends only on
                // matching actXKey.
                if (RecorderNet._vpuNet != null && _actXKey.Equals(RecorderNet._vpuNet.actXKey))
                {
                    RecorderNet._vpuNet.InCarVideoX_OnNotify_Main(param);
                }
                if (RecorderNet._bwcNet != null && _actXKey.Equals(RecorderNet._bwcNet.actXKey))
                {
                    RecorderNet._bwcNet.InCarVideoX_OnNotify_Main(param);
                }
            }

        }

        //
        /// エラーの発生
        //
        private void ActX_OnErrorMessage(int error_code, string message)
        {
            if (this.screenType == ScreenType.FE)
            {
                // Only FE screens forward errors. The Ver25 handler has already dropped
                // streaming-screen errors before this point.
                aplActXRcvr.ActX_OnErrorMessage(_actXKey, error_code, message);
            }
        }

        //
        /// ファイル読込状態通知
        //
        private void ActX_OnReadFile(int instance_id, string strFileName, int totalFileNum, int readedFileNum)
        {
            // Unlike most ActX_ methods, file-read progress is forwarded for the MP4 screen as
            // well as FE.
            if (this.screenType == ScreenType.FE || this.screenType == ScreenType.MP4)
            {
                aplActXRcvr.ActX_OnReadFile(_actXKey, instance_id, strFileName, totalFileNum, readedFileNum);
            }
        }

        //
        /// ファイル読込状態通知
        //
        private void ActX_OnFileStatus(int instance_id, int status)
        {
            if (this.screenType == ScreenType.FE)
            {
                aplActXRcvr.ActX_OnFileStatus(_actXKey, instance_id, status);
            }
        }

        //
        /// 再生時間変更通知
        //
        private void SetChgPlayingTime(DateTime e_timestamp)
        {
            // Streaming screens send UTC changes here instead of to aplActXRcvr. The API for the
            // "ControllerProcess" process is looked up again on every call, and the timestamp is
            // sent as current-culture DateTime text.
            if (!setChgPlayingTime)
            {
                setChgPlayingTime = true;
                IICVBECStreamingControllerAPI bECWebCommCtrlApi = 
                    ICVApplication.GetApi<IICVBECStreamingControllerAPI>("ControllerProcess");
                bECWebCommCtrlApi.ActX_OnUTCChanged(_actXKey, e_timestamp.ToString(), true);
                setChgPlayingTime = false;
            }
        }

        //
        /// 指定した間隔でSleepを行います
        //
        private void SleepWithDoEvents(int milliseconds)
        {
            // Waits in 1 ms sleeps while processing the calling thread's pending window messages.
            // The total wait is at least the requested number of milliseconds, as measured by the
            // Stopwatch.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (sw.ElapsedMilliseconds < milliseconds)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            sw.Stop();
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnMetaData(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnMetaEventEvent e)
        {
            ActX_OnMetaData(e.no, e.ts.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.strElements);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnFrameReceived(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnFrameReceivedEvent e)
        {
            // Three filters apply, tested in order. Streaming and live modes forward at most one
            // frame for each change in the whole-second value. Archive mode forwards one frame in
            // five. Any other case forwards every frame.
            DateTime timestamp = e.timestamp;
            if (this.screenType == ScreenType.Streaming)
            {
                // Every field from Year down to Second is compared, and milliseconds are ignored.
                // For example, 10:15:30.100 is forwarded, 10:15:30.900 is dropped, and
                // 10:15:31.000 is forwarded again.
                if ((this.beforeOnFrameReceived == null)
                    || timestamp.Year != this.beforeOnFrameReceived.Value.Year
                    || timestamp.Month != this.beforeOnFrameReceived.Value.Month
                    || timestamp.Day != this.beforeOnFrameReceived.Value.Day
                    || timestamp.Hour != this.beforeOnFrameReceived.Value.Hour
                    || timestamp.Minute != this.beforeOnFrameReceived.Value.Minute
                    || timestamp.Second != this.beforeOnFrameReceived.Value.Second)
                {
                    this.beforeOnFrameReceived = timestamp;
                    ActX_OnFrameReceived(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                }
            }
            else if (this.boTimeChangedForLive)     // ARCHIVE時は何もしない
            {
                // Live mode uses the same beforeOnFrameReceived value as streaming, so switching
                // between the two modes does not reset the once-per-second comparison.
                if ((this.beforeOnFrameReceived == null)
                    || timestamp.Year != this.beforeOnFrameReceived.Value.Year
                    || timestamp.Month != this.beforeOnFrameReceived.Value.Month
                    || timestamp.Day != this.beforeOnFrameReceived.Value.Day
                    || timestamp.Hour != this.beforeOnFrameReceived.Value.Hour
                    || timestamp.Minute != this.beforeOnFrameReceived.Value.Minute
                    || timestamp.Second != this.beforeOnFrameReceived.Value.Second)
                {
                    this.beforeOnFrameReceived = timestamp;
                    ActX_OnFrameReceived(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                }
            }
            else if (boUTCChangedForArchivePlay && (this.IsIntermittentRecordPlay == false))
            {
                // Each event either advances the shared counter or, when it equals 4, is forwarded
                // and resets the counter. Events 1 to 4 after a reset are therefore dropped, and
                // event 5 is forwarded.
                if (archiveUTCChangedCount == ONTIMECHANGED_REDUCERATIO)
                {
                    ActX_OnFrameReceived(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                    archiveUTCChangedCount = 0;
                }
                else
                {
                    ++archiveUTCChangedCount;
                }
            }
            else
            {
                ActX_OnFrameReceived(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"));
            }
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnUpEvent(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnUpEventEvent e)
        {
            ActX_OnUpEvent(e.id, e.code);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnUTCChanged(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnUTCChangedEvent e)
        {
            // On this path, streaming UTC changes go to the controller process with no
            // once-per-second filter, unlike the Ver25 handler.
            if (this.screenType == ScreenType.Streaming)
            {
                SetChgPlayingTime(e.timestamp);
            }
            else
                ActX_OnUTCChanged(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.gpi, e.flags);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnFlagsChanged(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnFlagsChangedEvent e)
        {
            ActX_OnFlagsChanged(e.object_num, e.timestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.gpi, e.flags);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnVpuEvConnect(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvConnectEvent e)
        {
            ActX_OnVpuEvConnect(e.handle, e.ip, e.mac, e.systemName, e.version);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnVpuEvDisconnect(object sender, System.EventArgs e)
        {
            ActX_OnVpuEvDisconnect(true);
        }

        //
        /// 外部装置から受信したEventを受信(個別)
        //
        protected void InCarVideoX_OnVpuEvDisconnectEx(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvDisconnectExEvent e)
        {
            ActX_OnVpuEvDisconnectEx(e.handle);
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnVpuEvNotify(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvNotifyEvent e)
        {
            ActX_OnVpuEvNotify(e.msg);
        }

        //
        /// 外部装置から受信したEventを受信(ハンドル付き)
        //
        protected void InCarVideoX_OnVpuEvNotifyEx(object sender, AxInCarVideoX3Lib._DInCarVideoX3Events_OnVpuEvNotifyExEvent e)
        {
            ActX_OnVpuEvNotifyEx(e.handle, e.msg);
        }

        protected void InCarVideoX_OnMetaDataVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnMetaEventEvent e)
        {
            // An empty or null ts is passed on as an empty timestamp instead of being parsed.
            string tmpStrTimestamp = "";
		
			if (!string.IsNullOrEmpty(e.ts))
			{
				// Two exact layouts are accepted, and both use a comma before the milliseconds.
				// The result is reformatted with a dot, so a value ending in ":30,250" becomes
				// ":30.250". Any other layout throws FormatException from this handler.
				tmpStrTimestamp = DateTime.ParseExact(e.ts, 
                                                     // 25x:yyyy/MM/dd HH:mm:ss,fff, 32x:yyyy-MM-dd,HH:mm:ss,fff
					                                    new string[] { "yyyy/MM/dd HH:mm:ss,fff", "yyyy-MM-dd,HH:mm:ss,fff" },
					                                    DateTimeFormatInfo.InvariantInfo,
					                                    DateTimeStyles.AdjustToUniversal).ToString("yyyy/MM/dd HH:mm:ss.fff");
			}

            ActX_OnMetaData(e.no, tmpStrTimestamp, e.strElements);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnFrameReceivedVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnFrameReceivedEvent e)
        {
            // Only the exact layout with a colon before the milliseconds is accepted, so a value
            // ending in "30:250" is forwarded as "30.250". Any other layout throws
            // FormatException.
            DateTime objTimestamp = DateTime.ParseExact(e.time_stamp, new string[] { "yyyy/MM/dd HH:mm:ss:fff" }, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AdjustToUniversal);
            string timestamp = objTimestamp.ToString("yyyy/MM/dd HH:mm:ss.fff");

            ActX_OnFrameReceived(e.object_num, timestamp);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnUpEventVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnUpEventEvent e)
        {
            // The @ prefix is needed because event is a C# keyword used here as the event-args
            // field name.
            ActX_OnUpEvent(e.id, e.@event);
        }

        // 更新関連

        //
        ///ArchivesNews時の設定
        //
        public void SetArchivePlay(bool sw)
        {
            // Resetting the shared counter makes thinning start fresh, so the first event
            // forwarded after this call is the fifth one.
            this.boUTCChangedForArchivePlay = sw;
            this.archiveUTCChangedCount = 0;
        }

        public void SetArchivePlayUnlockFlag(bool sw)
        {
            this.boUnlockArchivePlay = sw;
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnUTCChangedVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnUTCChangedEvent e)
        {
            // 時刻変換
            DateTime objTimestamp = DateTime.ParseExact(e.time_stamp, 
                                                                new string[] { "yyyy/MM/dd HH:mm:ss:fff" }, 
                                                                DateTimeFormatInfo.InvariantInfo, 
                                                                DateTimeStyles.AdjustToUniversal);
            // The Ver25 path has three filters, tested in order: streaming screens send one update
            // per changed second to the controller process, live mode sends one per second to the
            // receiver, and archive play sends one in five.
            if (this.screenType == ScreenType.Streaming)
            {
                if ((this.beforeTimeChanged == null)
                    || objTimestamp.Year != this.beforeTimeChanged.Value.Year
                    || objTimestamp.Month != this.beforeTimeChanged.Value.Month
                    || objTimestamp.Day != this.beforeTimeChanged.Value.Day
                    || objTimestamp.Hour != this.beforeTimeChanged.Value.Hour
                    || objTimestamp.Minute != this.beforeTimeChanged.Value.Minute
                    || objTimestamp.Second != this.beforeTimeChanged.Value.Second)
                {
                    this.beforeTimeChanged = objTimestamp;
                    SetChgPlayingTime(objTimestamp);
                }
            }
            else if (this.boTimeChangedForLive)     // ARCHIVE時は何もしない
            {
                if ((this.beforeTimeChanged == null)
                    || objTimestamp.Year != this.beforeTimeChanged.Value.Year
                    || objTimestamp.Month != this.beforeTimeChanged.Value.Month
                    || objTimestamp.Day != this.beforeTimeChanged.Value.Day
                    || objTimestamp.Hour != this.beforeTimeChanged.Value.Hour
                    || objTimestamp.Minute != this.beforeTimeChanged.Value.Minute
                    || objTimestamp.Second != this.beforeTimeChanged.Value.Second)
                {
                    this.beforeTimeChanged = objTimestamp;
                    ActX_OnUTCChanged(e.object_num, objTimestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.gpi, e.flags);
                }
            }
            else if (boUTCChangedForArchivePlay)
            {
                if (archiveUTCChangedCount == ONTIMECHANGED_REDUCERATIO)
                {
                    ActX_OnUTCChanged(e.object_num, objTimestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.gpi, e.flags);
                    archiveUTCChangedCount = 0;
                }
                else
                {
                    ++archiveUTCChangedCount;
                }
            }
            else
            {
                ActX_OnUTCChanged(e.object_num, objTimestamp.ToString("yyyy/MM/dd HH:mm:ss.fff"), e.gpi, e.flags);
            }
        }

        //
        /// 外部装置から受信したEventを受信
        //
        protected void InCarVideoX_OnTimeChangedMP4(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnTimeChangedMP4Event e)
        {
            // The MP4 timestamp is passed on as received, without parsing. Its thinning advances
            // the same counter as frame and UTC events, so a mix of events reaches the threshold
            // together.
            if (this.boUTCChangedForArchivePlay)
            {
                if (archiveUTCChangedCount == ONTIMECHANGED_REDUCERATIO)
                {
                    ActX_OnTimeChangedMP4(e.object_num, e.time_stamp, e.gpi, e.flags);
                    archiveUTCChangedCount = 0;
                }
                else
                {
                    ++archiveUTCChangedCount;
                }
            }
            else
            {
                ActX_OnTimeChangedMP4(e.object_num, e.time_stamp, e.gpi, e.flags);
            }
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnFlagsChangedVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnFlagsChangedEvent e)
        {
            // Same strict parse and reformat as InCarVideoX_OnFrameReceivedVer25, and a mismatched
            // layout throws here too.
            DateTime objTimestamp = DateTime.ParseExact(e.time_stamp, new string[] { "yyyy/MM/dd HH:mm:ss:fff" }, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AdjustToUniversal);
            string timestamp = objTimestamp.ToString("yyyy/MM/dd HH:mm:ss.fff");

            ActX_OnFlagsChanged(e.object_num, timestamp, e.gpi, e.flags);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnReadFileEventVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnReadFileEvent e)
        {
            ActX_OnReadFile(e.instance_id, e.strFileName, e.totalFileNum, e.readedFileNum);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnErrorMessageVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnErrorMessageEvent e)
        {
            // Errors raised during streaming playback are dropped. Every other screen type passes
            // them to ActX_OnErrorMessage, which still forwards only for FE.
            if (this.screenType == ScreenType.Streaming)
            {
                // 再生中のエラーダイアログは表示しない
            }
            else
                ActX_OnErrorMessage(e.error_code, e.message);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnFileStatusVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnFileStatusEvent e)
        {
            ActX_OnFileStatus(e.instance_id, e.status);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnVpuEvConnectVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvConnectEvent e)
        {
            // The Ver25 event names the system-name field system_name, and it is mapped onto the
            // same systemName argument that the older event supplies.
            ActX_OnVpuEvConnect(e.handle, e.ip, e.mac, e.system_name, e.version);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnVpuEvDisconnectVer25(object sender, System.EventArgs e)
        {
            // Like the older handler, a disconnect raised by the control is reported with
            // isDialogShow set to true.
            ActX_OnVpuEvDisconnect(true);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnVpuEvDisconnectExVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvDisconnectExEvent e)
        {
            ActX_OnVpuEvDisconnectEx(e.handle);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnVpuEvNotifyExVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvNotifyExEvent e)
        {
            ActX_OnVpuEvNotifyEx(e.handle, e.msg);
        }

        //
        /// 外部装置から受信したEventを受信(25)
        //
        protected void InCarVideoX_OnVpuEvNotifyVer25(object sender, AxInCarVideoXSLib._DInCarVideoXSEvents_OnVpuEvNotifyEvent e)
        {
            ActX_OnVpuEvNotify(e.msg);
        }

        //
        /// 再生関連のログ出力機能を除外する
        //
        public void SetOnMetaEventLogEnabled(bool sw)
        {
            // Turning meta-event logging off turns live mode on, and turning it on turns live mode
            // off. The flag is set before the control call, so it changes even if that call
            // throws.
            boTimeChangedForLive = !sw;
            inCarVideoX.SetOnMetaEventLogEnabled(sw);
        }

        //
        /// ActiveXのWindowUnlockが起動
        //
        public void WindowUnlockStartPlay()
        {
            // The log line records both conditions that decide whether the control is recreated.
            ICVApplication.AppLogger.Debug(string.Format("ActiveX WindowUnlock detected. boUnlockArchivePlay[{0}], boTimeChangedForLive[{1}].", boUnlockArchivePlay, boTimeChangedForLive));
            // A null argument to the params parameter passes a null array, not an array containing
            // null. Recreation happens only when the device answers as alive and archive-unlock or
            // live mode is set.
            if (VpuEvControl_EVIsAlive(null) && (boUnlockArchivePlay || boTimeChangedForLive))
            {
                // All three mode flags are cleared before rebuilding, so the new instance starts
                // without live filtering or archive thinning.
                boUTCChangedForArchivePlay = false;
                boUnlockArchivePlay = false;
                boTimeChangedForLive = false;
                aplActXRcvr.ReCreateActiveX(_actXKey);
                // The stored key, VPU type and screen type are reused, so the rebuilt control
                // replaces the old one in place. The disconnect reported next uses isDialogShow
                // set to false.
                _createInstance(_actXKey, vpuVersion, this.screenType);
                ActX_OnVpuEvDisconnect(false);
            }
        }

        //
        /// ウィンドウをロックする
        //
        public void WindowLock()
        {
            // Locking is requested only for the Ver30 and versionVPU32 types. For any other stored
            // type the call does nothing.
            if (IsCreateInstance(VpuType.Ver30) || IsCreateInstance(VpuType.versionVPU32))
            {
                  aplActXRcvr.WindowLock(_actXKey);
            }
        }

        public void WindowUnlock()
        {
            // Uses the same type check as WindowLock, so locks and unlocks are only ever sent for
            // the same two VPU types.
            if (IsCreateInstance(VpuType.Ver30) || IsCreateInstance(VpuType.versionVPU32))
            {
                aplActXRcvr.WindowUnlock(_actXKey);
            }
        }

        /// <summary>
        /// The bool result comes from the control's call, and isExist carries the answer about the
        /// file.
        /// </summary>
        public bool IsFileExist(string url, out bool isExist)
        {
            return inCarVideoX.IsFileExist(url, out isExist);
        }

        /// <summary>
        /// Same pattern as IsFileExist: the return value comes from the call, and the out value
        /// gives the answer.
        /// </summary>
        public bool IsDirectory(string url, out bool isDirectory)
        {
            return inCarVideoX.IsDirectory(url, out isDirectory);
        }

        /// <summary>
        /// The file's text is returned through xmlText, and the bool comes from the control's read
        /// call.
        /// </summary>
        public bool ReadXMLFile(string url, out string xmlText)
        {
            return inCarVideoX.ReadXMLFile(url, out xmlText);
        }

        /// <summary>
        /// ファイル情報を取得する（BOM付き）
        /// </summary>
        /// <param name="fd">fd</param>
        /// <param name="len">len</param>
        /// <param name="readLen">readLen</param>
        public string FsReadEx(int fd, int len, out int readLen)
        {
            // The number of bytes actually read is returned through readLen and can be smaller
            // than len.
            return inCarVideoX.FsReadEx(fd, len, out readLen);
        }

        /// <summary>
        /// ファイル情報をクローズする（BOM付き）
        /// </summary>
        /// <param name="fd">fd</param>
        public void FsCloseEx(int fd)
        {
            // Closes a descriptor that was read with FsReadEx. The plain FsClose is the
            // counterpart of FsRead.
            inCarVideoX.FsCloseEx(fd);
        }


    }
}
