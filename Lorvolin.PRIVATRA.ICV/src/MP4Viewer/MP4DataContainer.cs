/*
 * Serves as the MP4 variant of IDataContainer, where most settings, VPU, DVD, network and mode
 * members throw NotSupportedException when accessed and only a few members do real work. The
 * constructor keeps the archive controller API it is given and fetches the file controller API
 * from the application itself. PlayState and PlaySpeed store the new value and then broadcast an
 * MP4-specific change event through FEUICommonData, which is how other parts learn of playback
 * changes. SetSelectFileResult hands a file-selection result to a thread waiting on a shared
 * monitor object, and CloneObject deep-copies an object through a DataContractSerializer round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;

using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.COMMON;
using Lorvolin.PRIVATRA.ICV.FE;
using Lorvolin.PRIVATRA.ICV.FESDK;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;

namespace Lorvolin.PRIVATRA.ICV.MP4Viewer
{
    /// <summary>
    /// IDataContainer インタフェイスの実装クラス(MP4ファイル向け)
    /// 機能：IDataContainer.cs 参照
    /// (UI共通クラスから呼び出される)
    /// </summary>
    public class MP4DataContainer :
        IDataContainer
    {
        #region IDisposable メンバ
        /// <summary>
        /// Does nothing. The controller APIs held in ctrlApiBase and ctrlApiFile are not released
        /// or cleared here, and the playback fields keep their values after disposal.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        #region 内部変数

        /// <summary>
        /// コントローラAPI基底クラス
        /// </summary>
        private IICVAVVArchiveControllerAPI ctrlApiBase
        {
            // Holds the archive controller API passed to the constructor; the constructor is the
            // only place in this class that assigns it.
            get;
            set;
        }

        /// <summary>
        /// ファイルAPI
        /// </summary>
        private IICVFEFileControllerAPI ctrlApiFile
        {
            // Filled by the constructor through the application's API lookup rather than passed in
            // by the caller, so it is set even though the constructor takes only the archive API.
            get;
            set;
        }

        /// <summary>
        /// 再生スピード
        /// </summary>
        private PlaySpeedType playSpeed = PlaySpeedType.zero;

        /// <summary>
        /// 再生状態
        /// </summary>
        private PlayStateType playState;

        /// <summary>
        /// 再生時刻情報
        /// </summary>
        private PlayTimeInfo playingDateTimeInfo;

        #region FileControlAPI.SelectFile排他用

        /// <summary>
        /// Monitor object shared by SetSelectFileResult and any thread that waits for a
        /// file-selection answer. Pulse and Wait only pair up when both use this same instance,
        /// which is created once per container.
        /// </summary>
        private object setSelectFileLocker = new object();

        /// <summary>
        /// Starts as Error, so code that reads it before any SetSelectFileResult call sees a
        /// failure code rather than a success.
        /// </summary>
        private ResultCode setSelectFileResult = ResultCode.Error;

        /// <summary>
        /// Stores a file-selection outcome and wakes one thread waiting on setSelectFileLocker. For
        /// example, SetSelectFileResult(ResultCode.Error) leaves setSelectFileResult as Error and
        /// releases a single waiter, which can then read that value.
        /// </summary>
        public void SetSelectFileResult(ResultCode res)
        {
            // The value is stored before the lock is taken. A waiter can only resume after this
            // method releases the lock, so the new result is already in place when it wakes.
            this.setSelectFileResult = res;

            // Monitor.Pulse requires the caller to own the lock on the same object, otherwise it
            // throws SynchronizationLockException. The lock is held only for the pulse itself.
            lock (this.setSelectFileLocker)
            {
                // Wakes at most one waiting thread. If no thread is waiting yet, the pulse is not
                // remembered, so the waiter must already be inside Monitor.Wait before this call
                // or it stays blocked until its own timeout, if it set one.
                Monitor.Pulse(this.setSelectFileLocker);
            }
        }

        #endregion

        #endregion

        #region ctor

        /// <summary>
        /// インスタンス生成
        /// </summary>
        public MP4DataContainer(
            IICVAVVArchiveControllerAPI ctrlApiBase)
        {
            // コントローラAPI取得
            this.ctrlApiFile = ICVApplication.GetApi<IICVFEFileControllerAPI>("ControllerProcess");
            // Stored as given, with no null check, so a null argument is only noticed where the
            // property is later dereferenced.
            this.ctrlApiBase = ctrlApiBase;
        }
        #endregion

        public void SetLastMemory()
        {
            // Calling this on the MP4 container raises NotSupportedException, so saving last-used
            // state has to be done through a different container.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 取得データコンテナの内部状態リセット
        /// </summary>
        public void ResetSettings()
        {
            // Throws instead of resetting. Callers that reset every container in turn will see
            // NotSupportedException from this one.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 取得データコンテナの初期化
        /// </summary>
        public void InitState()
        {
        }

        /// <summary>
        /// OBJECT配列 ファイルリスト
        /// </summary>
        public object[] ObjectItems
        {
            // Both accessors throw, so a file list cannot be read from or assigned to this
            // container as an object array.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #region 未使用プロパティ
        /// <summary>
        /// 表示モード（アナ／デジ／スタンバイ）
        /// </summary>
        public ViewModeType ViewMode
        {
            // Display mode is neither readable nor writable here. Any binding that reads ViewMode
            // gets NotSupportedException rather than a default value.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// パソコン設定画面の表示可否
        /// </summary>
        public bool PcSettingVisible
        {
            // Both the getter and the setter throw, so this container cannot decide whether the PC
            // settings screen is visible.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// BWCとUSB接続モードの表示用フラグ
        /// </summary>
        public bool BwcUsbModeVisible
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// VideoResolition
        /// </summary>
        public VideoResolutionType VideoResolition
        {
            // Reading or writing the resolution raises NotSupportedException. The same applies to
            // VideoStream, RecordingMode and AutoPowerOffMode below.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// VideoStream 
        /// </summary>
        public VideoStreamType VideoStream
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// RecordingMode
        /// </summary>
        public RecordingModeType RecordingMode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// AutoPowerOffMode
        /// </summary>
        public bool AutoPowerOffMode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsAutoUpload
        /// </summary>
        public bool IsAutoUpload
        {
            // The auto-upload flags cannot be queried on this container. Both accessors throw, and
            // so do those of IsUpdatedFileListViaAutoUpload.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ファイルリストの自動更新
        /// </summary>
        public bool IsUpdatedFileListViaAutoUpload
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsAdmin
        /// </summary>
        public LoginPermission IsAdmin
        {
            // Login permission is not kept here. Reading or assigning it raises
            // NotSupportedException.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// SDKLock
        /// </summary>
        public SDKLockType SDKLock
        {
            // SDK lock state cannot be read or changed through this container. Both accessors
            // throw.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// LRP用モード
        /// </summary>
        public LPRModeType LPRMode
        {
            // This property has only a getter, and the getter throws. The LPR and patrol shutter
            // and zoom getters that follow work the same way.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// LPR用シャッタースピード
        /// </summary>
        public ShutterSpeedValue LPRSutterSpeed
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// パトロール用シャッタースピード
        /// </summary>
        public ShutterSpeedValue PatrolSutterSpeed
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// LPRZoomTarget
        /// </summary>
        public Int32 LPRZoomTarget
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// PatrolZoomTarget
        /// </summary>
        public Int32 PatrolZoomTarget
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// OldMode
        /// </summary>
        public bool OldMode
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// SDKMode
        /// </summary>
        public InternalMode SDKMode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 動作モードを取得します。
        /// </summary>
        /// <returns>SDK動作モード</returns>
        public DisplayMode GetSDKMode()
        {
            // The SDK display mode cannot be queried here. The call raises NotSupportedException
            // instead of returning a mode.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 動作モードを変更します。
        /// </summary>
        /// <param name="mode">動作モード</param>
        /// <param name="force">強制的に変更するか</param>
        public ResultCode SetSDKMode(
            DisplayMode mode,
            bool force)
        {
            // Throws before looking at mode or force, so no ResultCode is ever returned from this
            // overload.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 動作モードを変更します。
        /// </summary>
        /// <param name="mode">動作モード</param>
        public ResultCode SetSDKMode(
            DisplayMode mode)
        {
            // Behaves like the two-argument overload and throws without returning a ResultCode.
            throw new NotSupportedException();
        }
        /// <summary>
        /// VPUバージョン
        /// </summary>
        public VpuType VpuVersion
		{
            // VPU version is neither stored nor reported; both accessors throw, and so does
            // GetVpuVersion.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// VPUバージョンの取得
        /// </summary>
        public VpuType GetVpuVersion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// IsVer30_12Check
        /// </summary>
        public bool IsVer30_12Check
        {
            // Each of the IsVer30_* getters from here to IsVer30_130Check throws, so version
            // checks cannot be answered through this container.
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_20Check
        /// </summary>
        public bool IsVer30_20Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_30Check
        /// </summary>
        public bool IsVer30_30Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_40Check
        /// </summary>
        public bool IsVer30_40Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_50Check
        /// </summary>
        public bool IsVer30_50Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_51Check
        /// </summary>
        public bool IsVer30_51Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_60Check
        /// </summary>
        public bool IsVer30_60Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsVer30_70Check
        /// </summary>
        public bool IsVer30_70Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_80Check
        /// </summary>
        public bool IsVer30_80Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_90Check
        /// </summary>
        public bool IsVer30_90Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_100Check
        /// </summary>
        public bool IsVer30_100Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_110Check
        /// </summary>
        public bool IsVer30_110Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_120Check
        /// </summary>
        public bool IsVer30_120Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVer30_130Check
        /// </summary>
        public bool IsVer30_130Check
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVpuVerGet
        /// </summary>
        public bool IsVpuVerGet
        {
            // Throws, as do Ver30_Detail and the CardSlotInfo accessors that follow.
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Ver30_Detail
        /// </summary>
        public VpuVer30_Detail Ver30_Detail
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// CardSlotInfo
        /// </summary>
        public CardInfo CardSlotInfo
        {
            // Card slot information can be neither read nor assigned here.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsNeedRestore
        /// </summary>
        public bool IsNeedRestore
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsRecording
        /// </summary>
        public bool IsRecording
        {
            // The recording, importing, uploading and restoring status getters from here on all
            // throw. None of them reports false as a default.
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsImporting
        /// </summary>
        public bool IsImporting
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsBWCUploading
        /// </summary>
        public bool IsBWCUploading
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsRestoring
        /// バックアップデータのリビルド中フラグ
        /// </summary>
        public bool IsRestoring
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsUploading
        /// </summary>
        public bool IsUploading
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsDVDBurning
        /// </summary>
        public bool IsDVDBurning
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsDVDActive
        /// </summary>
        public bool IsDVDActive
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsActiveDVD
        /// </summary>
        public bool IsActiveDVD
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// DVDLastError
        /// </summary>
        public ResultCode DVDLastError
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsDVDTransferring
        /// </summary>
        public bool IsDVDTransferring
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Flag to mark playback mode is streaming
        /// </summary>
        public bool IsStreaming
        {
            // Both accessors throw, so this container cannot be switched into or asked about
            // streaming mode.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        // ******************************************************************************
        // 動作モード・再生プロパティ
        #region 動作モード・再生
        /// <summary>
        /// PlayState
        /// 再生状態
        /// </summary>
        public PlayStateType PlayState
        {
            // Returns the cached state without querying a controller.
            get
            {
                // The field has no initializer, so before the first assignment this returns the
                // enum's zero value.
                return this.playState;
            }
            // Every assignment broadcasts, including one that repeats the current state, because
            // there is no equality check before the broadcast.
            set
            {
                // Written before the broadcast so that a handler which reads PlayState back gets
                // the new value, not the old one.
                this.playState = value;
                // Sends ChangedPlayStateMP4 with this container as the sender, so listeners can
                // tell which container changed.
                FEUICommonData.BroadCast(this,
                                BroadcastEventType.ChangedPlayStateMP4);

            }
        }

        /// <summary>
        /// PlaySpeed
        /// 再生速度
        /// </summary>
        public PlaySpeedType PlaySpeed
        {
            // Starts as PlaySpeedType.zero from the field initializer and changes only through the
            // setter below.
            get
            {
                return this.playSpeed;
            }
            set
            {
                // Stored first, for the same reason as in PlayState: a listener reading PlaySpeed
                // during the broadcast sees the new speed.
                this.playSpeed = value;
                // Fires ChangedPlaySpeedMP4 on every set, even when the speed does not change.
                FEUICommonData.BroadCast(this,
                                BroadcastEventType.ChangedPlaySpeedMP4);
            }
        }

        /// <summary>
        /// StreamFiles
        /// </summary>
        public StreamFiles StreamFiles
        {
            // Stream file sets are not available on this container; both accessors throw.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// PlayingFile 再生中のフルパスとファイル名
        /// </summary>
        public string PlayingFile
        {
            // The full path of the playing file cannot be read or set here.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// PlayingDateTimeInfo
        /// </summary>
        public PlayTimeInfo PlayingDateTimeInfo
        {
            // Playback time info cannot be read here; the getter throws rather than returning a
            // value.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// file selection list 現在積まれているファイルリスト
        /// </summary>
        public List<string> FileList
        {
            // The queued file list is not exposed; both reading and replacing the list raise
            // NotSupportedException.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// リストの更新
        /// </summary>
        private void UpdateUrlList()
        {
            // Private, and it throws when called.
            throw new NotSupportedException();
        }
        #endregion

        // ******************************************************************************
        // モード＋再生以外パブリックプロパティ

        #region モード＋再生パブリックプロパティ

        /// <summary>
        /// DayNightView
        /// </summary>
        public DayNightViewType DayNightView
        {
            // Day/night view cannot be read or changed through this container.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        // ******************************************************************************
        // シリアライザブル プロパティ
        #region シリアライザブル

        /// <summary>
        /// アプリ設定データ
        /// </summary>
        public ConfigApplication ApplicationSettings
        {
            // Application settings are not served by this container; both accessors throw.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// ログイン時に取得したカメラオフィサー情報
        /// </summary>
        public OfficerInfo LoginOfficerInfo
        {
            // Officer information from login is neither stored nor returned here.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// あるファイルから取得したオフィサー情報
        /// </summary>
        public OfficerInfo FileOfficerInfo
        {
            // Throws instead of returning officer information read from a file.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// BWCカメラIDの取得
        /// </summary>
        public string BwcCameraId
        {
            // No camera ID is available from this container.
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// VideoAllocationSettings
        /// </summary>
        public VideoAllocationInfo VideoAllocationSettings
        {
            // This and the following settings properties, down to OSDSettings, all throw on both
            // get and set.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// AudioAllocationSettings
        /// </summary>
        public AudioAllocationInfo AudioAllocationSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// TimeSettings
        /// </summary>
        public TimeInfo TimeSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// CameraSettings
        /// </summary>
        public CameraInfo CameraSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// CameraModelSettings
        /// </summary>
        public CameraInfo CameraModelSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// AdminSetSettings
        /// </summary>
        public AdminSetInfo AdminSetSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// PCSettings
        /// </summary>
        public PCSetInfo PCSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// RecordSettings
        /// </summary>
        public RecordInfo RecordSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ProgramedRecordSettings
        /// </summary>
        public ProgramedRecordInfo ProgramedRecordSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// RadarGunSettings
        /// </summary>
        public RadarGunInfo RadarGunSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// GPSSettings
        /// </summary>
        public GPSInfo GPSSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// GPISettings
        /// </summary>
        public GPIInfo GPISettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// GPOSettings
        /// </summary>
        public GPOInfo GPOSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// OSDSettings
        /// </summary>
        public OSDInfo OSDSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ネットワーク情報
        /// NetworkSettings
        /// NetworkSettings by DHCP
        /// </summary>
        public ResultCode GetNetworkInfo(out NetworkInfo info, bool dhcp)
        {
            // Throws before info is assigned, so no caller receives the out value from this
            // container.
            throw new NotSupportedException();
        }
        /// <summary>
        /// ネットワーク情報
        /// </summary>
        public ResultCode SetNetworkInfo(NetworkInfo info)
        {
            // Network information cannot be written through this container.
            throw new NotSupportedException();
        }
        /// <summary>
        /// AdminSettings
        /// </summary>
        public AdminInfo AdminSettings
        {
            // The admin and WLAN settings accessors that follow both throw.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// WLANSettings
        /// </summary>
        public WLANInfo WLANSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// VPU本体のシステム情報
        /// SystemInformation
        /// </summary>
        public SystemInfo SystemInformation
        {
            // System information is not available here.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// DefaultSettings
        /// </summary>
        public DefaultInfo DefaultSettings
        {
            // Default settings cannot be read or written.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// ServiceInfomation
        /// </summary>
        public ServiceInfo ServiceInfomation
        {
            // Service information is not available here; the getter throws.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ClassifyTags
        /// </summary>
        public ClassifyTagList ClassifyTags
        {
            // The classification, CFN-rule and admin-list members down to AdminList throw on every
            // access.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// DefaultClassify
        /// </summary>
        public DefaultClassifyTag DefaultClassify
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// CFNRules
        /// </summary>
        public CFNRule CFNRules
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 管理者データ
        /// </summary>
        public AdminInfo AdminList
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// BWCSettings
        /// </summary>
        public BWCFEInfo BWCSettings
        {
            // BWC, trigger filter and officer list settings throw from here down to
            // OfficerListFromVPU.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
        /// BWCModeSettings
        /// </summary>
        public BWCModeInfo BWCModeSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// TriggerFilterSettings
        /// </summary>
        public TriggerFilterInfo TriggerFilterSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// オフィサー名リスト
        /// </summary>
        public OfficerNameList OfficerList
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// VPUから取得したオフィサー名リスト
        /// </summary>
        public OfficerNameList OfficerListFromVPU
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// フィールドリストを取得
        /// </summary>
        /// <param name="fieldNo">フィールド番号</param>
        /// <returns></returns>
        public FieldList GetFieldList(int fieldNo)
        {
            // Throws for every fieldNo; no range check is made first.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 与えられたインデックスに合わせて、付加情報の表示可否を変更する配列
        /// </summary>
        public int[] RadarGunSpeedTrigger
        {
            // The speed-trigger array cannot be read or assigned through this container.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// SettingLastError
        /// </summary>
        public ResultCode SettingLastError
        {
            // No last setting error is tracked; both accessors throw.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #region 設定値取得／設定インタフェイス
        /// <summary>
        /// VPUから設定ファイルを取得する
        /// </summary>
        /// <typeparam name="SettingsType"></typeparam>
        /// <param name="settings"></param>
        /// <returns></returns>
        public SettingsType GetSettings<SettingsType>(
            ref SettingsType settings) where SettingsType : class, new()
        {
            // Throws without touching settings, so the ref argument keeps the object the caller
            // passed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// VPUへ設定を書き込む
        /// </summary>
        /// <typeparam name="SettingsType"></typeparam>
        /// <param name="newSettings"></param>
        /// <param name="oldSettings"></param>
        /// <returns></returns>
        public SettingsType SetSettings<SettingsType>(
            SettingsType newSettings,
            SettingsType oldSettings)
            where SettingsType : class
        {
            // Nothing is written, and neither argument is returned, because the call throws at
            // once.
            throw new NotSupportedException();
        }

        /// <summary>
        /// オブジェクトのクローン作成
        /// </summary>
        /// <typeparam name="ObjectType"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public ObjectType CloneObject<ObjectType>(
            ObjectType obj)
            where ObjectType : class
        {
            // A null input short-circuits to null without building a serializer.
            if (obj == null)
            {
                return null;
            }

            // The stream lives only for one clone and is disposed when the using block ends, after
            // ReadObject has built the copy.
            using (MemoryStream ms = new MemoryStream())
            {
                // Built for the runtime type of obj, so fields of a derived type are kept and the
                // cast back to ObjectType holds. The arguments are: no extra known types, an
                // object-graph limit of int.MaxValue, extension data kept, and object references
                // preserved. As a result, two fields that point to one list in the source point to
                // one shared new list in the copy, and cycles do not recurse forever.
                DataContractSerializer serializer = new DataContractSerializer(
                    obj.GetType(), null, int.MaxValue, false, true, null);
                // Throws if the type cannot be serialized by DataContractSerializer, so only
                // data-contract or serializable types can be cloned.
                serializer.WriteObject(ms, obj);
                // WriteObject leaves the position at the end of the stream. Without rewinding,
                // ReadObject would start at the end and fail to read an object.
                ms.Position = 0;

                // Returns a new object graph that shares no references with obj. Changes to the
                // clone do not reach the original.
                return (ObjectType)serializer.ReadObject(ms);
            }
        }
        #endregion
        /// <summary>
        /// Throws for any settingInfoName, including null or empty.
        /// </summary>
        public OperationKind[] GetOperationKind(string settingInfoName)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region エリア別仕様対応
        /// <summary>
        /// URと接続時のみTrue
        /// </summary>
        public bool isVpuUR
        {
            // This and the regional-spec flags below throw rather than returning false.
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsNeedServerIPAddress
        /// </summary>
        public bool IsNeedServerIPAddress
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsVpuFiveFields
        /// </summary>
        public bool IsVpuFiveFields
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// 5フィールド表示にするかどうか
        /// </summary>
        public bool IsNeedFiveFieldAttibute
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 画面から渡される、旧フィールドのdefault値
        /// </summary>
        public string[] FieldDefault
        {
            // The old field default and attribute arrays cannot be read or set here.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// 画面から渡される、旧フィールドのattribute値
        /// </summary>
        public string[] FieldAttribute
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// IsVpuBackgroundRec
        /// </summary>
        public bool IsVpuBackgroundRec
        {
            // Background recording and Ver20_60 checks cannot be answered; both getters throw.
            get
            {
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Ver20_60のときtrue
        /// </summary>
        public bool IsVpuVer20_60
        {
            get
            {
                throw new NotSupportedException();
            }
        }


        #endregion

        #region 汎用メソッド
        /// <summary>
        /// システム情報を初期化する
        /// </summary>
        /// <param name="vpuVersion">VPU区分</param>
        public void ChangeVPUDataContainer(VpuType vpuVersion)
        {
            // Throws for every vpuVersion, so the container cannot be switched to another VPU
            // kind.
            throw new NotSupportedException();
        }
        /// <summary>
        /// システム情報の退避情報をクリアする
        /// </summary>
        public void ClearSystemInfo()
        {
            // No saved system info is cleared; the call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// SSD使用状況取得
        /// </summary>
        /// <param name="slot"></param>
        /// <returns>SSD使用状況</returns>
        public SSDUsage GetSSDUsage(int slot)
        {
            // Throws for every slot number, with no range check.
            throw new NotSupportedException();
        }

        /// <summary>
        /// SSD使用状況変更
        /// </summary>
        /// <param name="slot">スロット番号</param>
        /// <param name="usage">使用状況</param>
        public void SetSSDUsage(int slot, SSDUsage usage)
        {
            // Throws before using slot or usage.
            throw new NotSupportedException();
        }

        #endregion

        public bool IsExistWLAN2Hardware
        {
            // Throws rather than reporting whether the WLAN2 hardware exists.
            get
            {
                throw new NotSupportedException();
            }
        }

        #region Permission
        public Permission Permission
        {
            // Permission information is not available from this container.
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region VCF4.0

        public bool IsVPU4000
        {
            // The VCF 4.0 version flag and its detail object both throw when read.
            get
            {
                throw new NotSupportedException();
            }
        }

        public VpuVer40_Detail Ver40_Detail
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public void SetFrontCameraInitMode(string initMode)
        {
            // Throws for any initMode value.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Neither of these version strings can be read from this container.
        /// </summary>
        public string GetFEVersionInVPU()
        {
            throw new NotSupportedException();
        }
        public string GetCPVersionInVPU()
        {
            throw new NotSupportedException();
        }

        /// <summary>
		/// UDEモードに関わる操作の為の情報クラスプロパティ
		/// </summary>
		public UDEModeInfo UDEModeSettings
        {
            // UDE mode, SSD and SSL settings throw on both get and set.
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }


        /// <summary>
		/// NVRの為の情報クラスプロパティ
		/// </summary>
		public SSDInfo SSDSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// SSLSettings
        /// </summary>
        public SSLInfo SSLSettings
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// VCF4.0と4.1Pを判断する為のフラグ
        /// </summary>
        public bool IsVCF41PAvailable
        {
            // Unlike its neighbours, this getter returns a value instead of throwing.
            get
            {
                // Reports false on every call, so this container never reports 4.1P availability.
                return false;
            }
        }
        /// <summary>
        /// UEMS専用モードを判断する
        /// </summary>
        public bool IsUEMSMode
        {
            get
            {
                // Throws; UEMS mode cannot be determined through this container.
                throw new NotSupportedException();
            }
        }

        #endregion

        #region VCF.5.0
        /// <summary>
        /// UDEモードを判断する
        /// </summary>
        public bool IsUDEMode
        {
            get
            {
                // Throws rather than returning false, so the UDE mode check cannot be made on this
                // container.
                throw new NotSupportedException();
            }
        }
        #endregion
    }
    
}
