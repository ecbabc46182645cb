/*
 * Wraps an ActiveX video player interface (inCarVideoX) and the front end's playback/live state,
 * and relays player events to the GUI through a single registered NotifyDelegate. Subclasses set
 * up the player, the views and the channel lists. They also implement the abstract mode-change,
 * resize and firmware-version members, and override any capability member they support; otherwise
 * it throws NotSupportedException. Player callbacks parse metadata (GPS, radar speeds, GPIO bits,
 * camera and mute state) and timestamps, then push the results to the GUI via GUINotify, which
 * drops everything until RegisterCallback has run. The resize helpers read the archive or current
 * channel list under channelListLock and give the first camera module the main view size and the
 * second the sub view size. The version helpers either return a cached flag or read the firmware
 * version from the playing file's meta info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;
using Lorvolin.PRIVATRA.ICV.APFW.Core;
using Lorvolin.PRIVATRA.ICV.APFW.Log;
using Lorvolin.PRIVATRA.ICV.APFW.Util;
using Lorvolin.PRIVATRA.ICV.Authentication;
using Lorvolin.PRIVATRA.ICV.EventPathLib;
using Lorvolin.PRIVATRA.ICV.SDK;
using static Lorvolin.PRIVATRA.ICV.SDK.FEDef;
using Lorvolin.PRIVATRA.ICV.Encryptions;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
    [Obfuscation(Exclude = false, Feature = "-constants")]
    public abstract partial class VpuControlBase : IVpuControl, IView, IDisposable, ILiveOperation, IMetaInformation, IExternalInput, ISnapShot, IFileOperation, IRestore
    {
        /// <summary>
        /// 再生モジュール(ActiveXのAddPlayModuleで作ったインスタンス)とカメラチャンネルの対応
        /// </summary>
        public class ChannelWindowRelation
        {
            /// <summary>カメラ(チャンネル)番号</summary>
            public int CameraId { get; set; }
            /// <summary>AddPlayModuleが返したインスタンスID</summary>
            public int InstanceId { get; set; }
            /// <summary>映像のモジュールか</summary>
            public bool IsCamera { get; set; }
            /// <summary>カメラ音声のモジュールか</summary>
            public bool IsCameraAudio { get; set; }
        }

        #region Declarations
        /// <summary>
        /// Logger captured when the instance is created; the methods in this file log through
        /// ICVApplication.AppLogger directly rather than through this field.
        /// </summary>
        protected Lorvolin.PRIVATRA.ICV.APFW.Log.IICVApfwLogger debugLog = ICVApplication.AppLogger;

        // 4WD HPMON取得領域
        protected string[] slotPathNameV12 = new string[2];

        /// <summary>
        /// Player interface behind every SetParam, SetVideoRect, RedrawWindow, ClearImage and
        /// BWCSnapshot call here; each call is keyed by activeActXKey(). Nothing in this class
        /// assigns it, so a subclass must set it before SetBrightness or either resize helper runs.
        /// </summary>
        protected Lorvolin.PRIVATRA.ICV.SDK.IICVActiveXAPI inCarVideoX;

        /// <summary>
        /// ActiveX Key
        /// </summary>
        protected string actXKey;

        /// <summary>
        /// VPUバージョン情報
        /// </summary>
        protected VpuType vpuVersion;

        /// <summary>
        /// クライアントタイプ
        /// </summary>
        protected ClientType clientType;

        /// <summary>
        /// BWCActX Key
        /// </summary>
        protected string bwcActXKey;

        /// <summary>
        /// Backing store for the mode property; assign through mode so the GUI receives
        /// VpuControl_InternalModeChanged, because writing this field directly sends no
        /// notification.
        /// </summary>
        protected InternalMode internalMode;

        /// <summary>
        /// ライブ中か
        /// </summary>
        protected bool isStartLive;

        /// <summary>
        /// 現在再生中のファイル
        /// </summary>
        protected string playingFilePath;

        protected StreamFiles playingStreamFiles;

        /// <summary>
        /// 現在再生中のファイルの情報
        /// </summary>
        protected PlayTimeInfo playingTimeInfo;

        /// <summary>
        /// 現在再生中の時間
        /// </summary>
        protected DateTime? playingTime;

        /// <summary>
        /// VpuVersion 3.0.30
        /// </summary>
        protected bool isvpuVer30_30;

        /// <summary>
        /// VpuVersion 3.0.40
        /// </summary>
        protected bool isvpuVer30_40;

        /// <summary>
        /// VpuVersion 3.0.50
        /// </summary>
        protected bool isvpuVer30_50;

        /// <summary>
        /// VpuVersion 3.0.51
        /// </summary>
        protected bool isvpuVer30_51;

        /// <summary>
        /// VpuVersion 3.0.60
        /// </summary>
        protected bool isvpuVer30_60;

        /// <summary>
        /// VpuVersion 3.0.70
        /// </summary>
        protected bool isvpuVer30_70;

        /// <summary>
        /// VpuVersion 3.0.80
        /// </summary>
        protected bool isvpuVer30_80;

        /// <summary>
        /// VpuVersion 3.0.90
        /// </summary>
        protected bool isvpuVer30_90;

        /// <summary>
        /// VpuVersion 3.0.100
        /// </summary>
        protected bool isvpuVer30_100;

        /// <summary>
        /// VpuVersion 3.0.110
        /// </summary>
        protected bool isvpuVer30_110;

        /// <summary>
        /// VpuVersion 3.0.120
        /// </summary>
        protected bool isvpuVer30_120;

        /// <summary>
        /// VpuVersion 3.30.130
        /// </summary>
        protected bool isvpuVer30_130;

        /// <summary>
        /// VpuVersion 4.00.10
        /// </summary>
        protected bool isVPU4000;

        /// <summary>
        /// VpuVersion 4.00.20
        /// </summary>
        protected bool isvpuVer40_20;

        /// <summary>
        /// IoT認証タイプ
        /// </summary>
        protected internal IoTAuthInfoCFG authInfo;

        /// <summary>
        /// 再変換が必要かどうか
        /// </summary>
        protected bool isRecheckStop;

        /// <summary>
        /// BWC再生したかどうか
        /// </summary>
        protected bool isBWCPlayed;

        /// <summary>
        /// BWC2.0のSSを初回再生かどうか
        /// </summary>
        protected bool isBWCFirstPlaySS;

        /// <summary>
        /// VPU4000かどうか
        /// </summary>
        protected bool isVPU4000Event;

        /// <summary>
        /// FE側MainView情報
        /// </summary>
        protected VideoViewInfo mainView;

        /// <summary>
        /// FE側SubView情報
        /// </summary>
        protected VideoViewInfo subView;

        /// <summary>
        /// VCF-4.1P存在する
        /// </summary>
        protected bool isExistVCF41P;

        /// <summary>
        /// メタファイルのキャッシュ
        /// </summary>
        internal FileCache metaFileCache;

        /// <summary>
        /// ブックマークファイルのキャッシュ
        /// </summary>
        internal FileCache bookmarkFileCache;

        /// <summary>
        /// メタ情報のキャッシュ
        /// </summary>
        internal MetaInfoCache metaInfoCache;

        protected int lastMainViewChannelForArchive;

        protected int lastSubViewChannelForArchive;

        /// <summary>
        /// 再生時のチャンネルとウィンドウの対応
        /// </summary>
        protected List<ChannelWindowRelation> archiveChannelList;

        /// <summary>
        /// 現在のチャンネルとウィンドウの対応
        /// </summary>
        protected List<ChannelWindowRelation> currentChannelList;

        /// <summary>
        /// InCarVideoX_OnMetaData reads BookmarkFilePath for slot1 from this on the newer-metadata
        /// radar path, so it must be populated before radar metadata arrives in archive mode.
        /// </summary>
        protected EventData eventData;

        /// <summary>
        /// Replaced wholesale by SetTimeInfo; no copy or merge is done.
        /// </summary>
        protected TimeInfo timeInfo;

        protected FrameRate frameRate;

        protected int transInterval;

        /// <summary>
        /// GUIへの通知先
        /// </summary>
        protected NotifyDelegate callback;

        protected ICVLoggingForFE log;

        /// <summary>
        /// チャンネルリスト排他用
        /// </summary>
        protected object channelListLock = new object();

        /// <summary>
        /// Starts at Middle until a subclass changes it.
        /// </summary>
        protected ViewQuality viewQuality = ViewQuality.Middle;

        #endregion

        /// <summary>
        /// FE内部モード(再生/ライブ)を変更
        /// この処理はコンストラクトされるクラスの共通処理として作られている
        /// このクラスを継承しているクラスで個別に実装する場合には、この関数を再使用することが望ましい
        /// (各FEクラスからコールされる)
        ///
        /// </summary>
        /// <param name="internalFlg">
        ///     FE専用でSDKを呼ばない場合はtrue
        ///     FEからもSDKに指示がくる場合はFalse
        /// </param>
        /// <param name="newMode">
        ///     変更するモード
        /// </param>
        /// <returns>
        ///     正否
        /// </returns>
        internal abstract ResultCode ChangeMode(bool internalFlg, InternalMode newMode);

        /// <summary>
        /// ユーザインタフェースレイヤで実装されているGUIとの連携設定
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        public abstract void MainView_Resize(int width, int height);

        /// <summary>
        /// ユーザインタフェースレイヤで実装されているGUIとの連携設定
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        public abstract void SubView_Resize(int width, int height);

        /// <summary>
        /// Parameterless checks answer for the device in use; the string overloads further down
        /// test a firmware version string supplied by the caller.
        /// </summary>
        public abstract bool IsVpuVer30_30();
        public abstract bool IsVpuVer30_40();
        public abstract bool IsVpuVer30_50();
        public abstract bool IsVpuVer30_51();
        public abstract bool IsVpuVer30_60();
        public abstract bool IsVpuVer30_70();
        public abstract bool IsVpuVer30_80();
        public abstract bool IsVpuVer30_90();
        public abstract bool IsVpuVer30_100();
        public abstract bool IsVpuVer30_110();
        public abstract bool IsVpuVer30_120();
        public abstract bool IsVpuVer30_130();
        public abstract bool IsVpu4000();
        public abstract bool IsVpuVer40_20();

        /// <summary>
        /// Subclass supplies the data types to use when the archive view switches to two cameras.
        /// </summary>
        protected abstract Lorvolin.PRIVATRA.ICV.EventPathLib.DataType[] _changeArchiveCameraToDoubleDataTypeList();
        /// <summary>
        /// Signature matches Comparison&lt;string&gt;, so it can be passed straight to
        /// List&lt;string&gt;.Sort to order play list entries.
        /// </summary>
        protected abstract int _playListSortComparison(string fi1, string fi2);
        public abstract ResultCode SetSelectFile(string url, StreamFiles streamFiles);
        protected abstract bool _isLocalTimeEventFile(string aFileName);
        /// <summary>
        /// Subclass hook for leaving archive mode.
        /// </summary>
        protected abstract void FinalizeArchiveMode();

        /// <summary>
        /// Used by the _isIsVpuVer30_xxForAVV helpers with the FirmwareVersion read from the
        /// playing file's meta info, so they judge the file's recorder rather than the connected
        /// device.
        /// </summary>
        public abstract bool IsVpuVer30_30(string firmwareVersion);
        public abstract bool IsVpuVer30_40(string firmwareVersion);
        public abstract bool IsVpuVer30_50(string firmwareVersion);
        public abstract bool IsVpuVer30_51(string firmwareVersion);
        public abstract bool IsVpuVer30_60(string firmwareVersion);
        public abstract bool IsVpuVer30_70(string firmwareVersion);
        public abstract bool IsVpuVer30_80(string firmwareVersion);
        public abstract bool IsVpuVer30_90(string firmwareVersion);
        public abstract bool IsVpuVer30_100(string firmwareVersion);
        public abstract bool IsVpuVer30_110(string firmwareVersion);
        public abstract bool IsVpuVer30_120(string firmwareVersion);
        public abstract bool IsVpuVer30_130(string firmwareVersion);
        public abstract bool IsVpu4000(string firmwareVersion);
        public abstract bool IsVpuVer40_20(string firmwareVersion);

        /// <summary>
        /// Remaining abstract members cover entry checks, path conversion for the player, and
        /// lookup of the meta and bookmark files that pair with an AV file.
        /// </summary>
        public abstract ResultCode CheckEnterFunction();
        public abstract string ConvertInternalPathToInCarVideoXPath(string filePath, bool isShort);
        public abstract ResultCode GetMetaFile(string avFile, out string metaFile);
        public abstract ResultCode GetBookmarkFile(string avFile, out string bookmarkFile);
        public abstract ResultCode GetFiveFieldName(out string[] fiveField);

        /// <summary>
        /// 使用中のActiveX Key (BWC用が設定されていればそちらを優先)
        /// </summary>
        /// <returns>ActiveX Key</returns>
        protected string activeActXKey()
        {
            // A null or empty BWC key falls back to actXKey. Because every player call in this
            // file goes through here, setting or clearing bwcActXKey retargets all of them at
            // once.
            if (string.IsNullOrEmpty(bwcActXKey))
            {
                return actXKey;
            }
            return bwcActXKey;
        }

        protected ViewAreaType lastViewAreaType_Archive = ViewAreaType.Panoramic;

        /// <summary>
        /// 画面を2分割する際の最新のチャンネル
        /// </summary>
        protected int[] lastDoubleViewChannelsForArchive = new int[2];

        /// <summary>
        /// 画面を分割する状態
        /// </summary>
        protected SwitchValue[] lastConnections = new SwitchValue[5];

        /// <summary>
        /// Remembers whether the archive view last showed one camera or two; Init is a third state
        /// besides those two.
        /// </summary>
        internal enum LastStandardViewMode
        {
            Single,
            Double,
            Init
        }
        /// <summary>
        /// Archive view mode starts as Double.
        /// </summary>
        internal LastStandardViewMode lastArchiveViewMode = LastStandardViewMode.Double;

        /// <summary>
        /// VCF4.1P使用時の Archiveモードの表示モード
        /// </summary>
        protected ViewAreaType vcf41pMode_Archive
        {
            // Auto-property with no backing logic; it stays at its default until set.
            get;
            set;
        }

        /// <summary>
        /// Resolution used for the VCF-4.1P archive layout; starts at 3840x1080.
        /// </summary>
        protected Resolution VCF41PResolution_Archive = Resolution.Resolution_3840x1080;

        /// <summary>
        /// -1 means no window descriptor. On the pre-Ver25 path, _subView_Resize sends SetVideoRect
        /// only for descriptors that are not -1.
        /// </summary>
        protected int mainViewWindowDescriptor = -1;
        protected int subViewWindowDescriptor = -1;

        /// <summary>
        /// 最初のイベントか    // 最初のイベントは複数CHの真ん中から始まるなど初回通信の処理が違う。
        /// </summary>
        protected bool initEventFlag = true;


        /// <summary>
        /// FE内部モード(再生/ライブ)
        /// </summary>
        protected InternalMode mode
        {
            // Reading the mode has no side effects; it returns the backing field.
            get
            {
                return this.internalMode;
            }
            // Every assignment notifies the GUI, even when the value is unchanged. If no callback
            // is registered, the notification is silently dropped.
            set
            {
                this.internalMode = value;
                // Reads mode back after the store, so the GUI receives the new value.
                GUINotify(NotifyCode.VpuControl_InternalModeChanged, mode);
            }
        }

        /// <summary>
        /// Empty constructor: field initializers supply the defaults, and a subclass must fill in
        /// the player, views, lists and keys.
        /// </summary>
        public VpuControlBase()
        {
        }

        /// <summary>
        /// MainView情報取得
        /// </summary>
        /// <returns>MainView情報</returns>
        public virtual VideoViewInfo MainViewInfo
        {
            get { return this.mainView; }
        }

        /// <summary>
        /// SubView情報取得
        /// </summary>
        /// <returns>SubView情報</returns>
        public virtual VideoViewInfo SubViewInfo
        {
            get { return this.subView; }
        }

        /// <summary>
        /// DisplayMirroringPresetを設定する
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <param name="preset">プリセット</param>
        public virtual void SetPrecedeVPUConnectRoute(VPUConnectRoute value)
        {
            // Capability members written this way only throw; a subclass that supports the feature
            // overrides them, and callers on one that does not get NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// DisplayMirroringPresetを取得する
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>No1:26WD No2:4WD</returns>
        public virtual VPUConnectRoute GetPrecedeVPUConnectRoute()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ConnectRetryIntervalの数値を設定する
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <param name="value">数値編集文字列無しの[mSec]</param>
        public virtual void SetConnectRetryInterval(int value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ConnectLoopの中断状態を設定する
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <param name="exit">true 中断準備中</param>
        public virtual void SetExitConnectLoop(bool value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// OfficerListの動的ダウンロードをするか
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>true 動的ダウンロード</returns>
        public virtual bool GetOfficerListDynamicUpdate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// OfficerListの動的ダウンロードをするかを設定する
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <param name="dynamic">true 動的ダウンロード</param>
        public virtual void SetOfficerListDynamicUpdate(bool dynamic)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 要求経路
        /// </summary>
        public virtual Request RequestCommand
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 通知経路
        /// </summary>
        public virtual Notify NotifyCommand
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// コールバック
        /// 通知経路
        /// </summary>
        public virtual NotifyDelegate Callback
        {
            // May be null before RegisterCallback; when several handlers are registered it is a
            // multicast delegate.
            get { return callback; }
        }

        /// <summary>
        /// VPUのIPアドレス
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>IPAddress 自装置ロック解除結果</returns>
        public virtual string IPAddress
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// 通信ロック
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>bool 通信ロック解除結果</returns>
        public virtual SDKLockType SDKLock
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// フォーマット状態
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>bool 通信ロック解除結果</returns>
        public virtual bool IsFormatting
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// バージョンアップフラグ状態
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>xbool バージョンアップフラグ</returns>
        public virtual bool IsVersionUp
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// VPUのアップロード中であるかどうか
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>VPUのアップロード中フラグ</returns>
        public virtual bool IsAutoUploading
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// BESへ正常に接続されているかどうか
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>VPUのアップロード中フラグ</returns>
        public virtual bool IsConnectBES
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Streamingできるかどうか
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>bool  streaming on/off</returns>
        public virtual bool IsStreaming
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// GUIレイヤとの相互通信
        /// </summary>
        /// <param name="code">GUIに要求するイベント
        /// 各インタフェースの仕様に記載。</param>
        public virtual object GUINotify(NotifyCode code, params object[] param)
        {
            // 最初にRegisterしてもらわないと使えない機能!
            if (this.callback == null)
            {
                // With no callback, every notification, including mode changes, is lost and null
                // is returned. With several handlers, the value returned is the last handler's
                // result.
                return null;
            }

            // デリゲートを実行
            return this.callback(code, param);
        }

        /// <summary>
        /// クライアントタイプを取得する
        /// </summary>
        /// <returns>クライアントタイプ</returns>
        public virtual ClientType GetClientType()
        {
            return this.clientType;
        }

        /// <summary>
        /// file共有名
        /// </summary>
        /// <param name="slot"></param>
        public virtual void SetFileShareName(string slot1, string slot2)
        {
            // The array has exactly two entries, so each enum cast must land on 0 or 1 or the
            // store throws IndexOutOfRangeException.
            slotPathNameV12[(int)EnumSlotPositionV12.slot1] = slot1;
            slotPathNameV12[(int)EnumSlotPositionV12.slot2] = slot2;
        }

        #region BE通信
        /// <summary>
        /// BE通信I/F
        /// </summary>
        public virtual BECommunication BEComm
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region RadarGunInfo
        /// <summary>
        /// ターゲット2速度とオウン速度を保持するプロパティ
        /// </summary>
        public virtual Lorvolin.PRIVATRA.ICV.COMMON.RadarGun RadarGunInfo
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region ChgLiveAfterAutoUploading
        /// <summary>
        /// 自動アップロード完了後ライブへ切り替えするかどうか
        /// </summary>
        public virtual bool ChgLiveAfterAutoUploading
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
        #endregion

        /// <summary>
        /// DisplayMirroringを有効にするCHを設定する
        /// ActiveX2015を使用する場合、本メソッドをコールすると同時に
        /// CropMasking機能も有効となる
        /// </summary>
        public virtual ResultCode SetStreamingChannel(int video, int audio)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 電源OFF時チェンジ状態フラグ
        /// </summary>
        public virtual PowerOffChangeState IsPowerOffChangeState
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Base Dispose throws, so disposing an instance whose subclass does not override it raises
        /// NotSupportedException.
        /// </summary>
        public virtual void Dispose()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 動作モード無関係で動作モードを変更する。SDKのみ（ボタン操作不要）
        /// </summary>
        /// <param name="newMode">
        ///     変更するモード
        /// </param>
        /// <returns>
        ///     正否
        /// </returns>
        public virtual void ChangeModeOnlySDK(InternalMode newMode)
        {
            // Goes through the mode property, so the GUI is told of the change, but none of a
            // subclass's ChangeMode(bool, InternalMode) work runs.
            mode = newMode;
        }
        /// <summary>
        /// FE内部モード(再生/ライブ)を変更(外部、ボタン操作)
        /// </summary>
        /// <param name="newMode">
        ///     変更するモード
        /// </param>
        /// <returns>
        ///     正否
        /// </returns>
        public virtual ResultCode ChangeMode(InternalMode newMode)
        {
            // Passes internalFlg false, the external/button route into the subclass's abstract
            // ChangeMode.
            return this.ChangeMode(false, newMode);
        }

        /// <summary>
        /// VPUバージョンチェック
        /// [A.B.C]指定のバージョンとファームバージョンを比較して最新バージョンであるか調べる。
        /// </summary>
        /// <param name="firmwareVersion"></param>
        /// <param name="firstVer"></param>
        /// <param name="secondVer"></param>
        /// <param name="thirdVer"></param>
        /// <returns></returns>
        public virtual bool checkVPUVersion(string firmwareVersion, int firstVer, int secondVer, int thirdVer)
        {
            // Splits on '.', so "3.0.30" becomes ["3","0","30"] before comparison against the
            // three parts; a null firmwareVersion throws NullReferenceException here.
            return VpuControlCommon.checkVPUVersion(firmwareVersion.Split('.'), firstVer, secondVer, thirdVer);

        }
        /// <summary>
        /// コールバック関数をセットする。
        /// </summary>
        /// <returns></returns>
        public virtual void RegisterCallback(NotifyDelegate notify)
        {
            // Removing before adding keeps one copy of the same handler: registering it twice
            // still results in a single invocation per notification.
            this.callback -= notify;
            this.callback += notify;
        }

        /// <summary>
        /// 再生、ライブ用に通信ロック
        /// </summary>
        /// <returns>通信ロック解除結果</returns>
        public virtual ResultCode UnlockSDK()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// FE内部モード(再生/ライブ)を取得
        /// </summary>
        /// <returns>
        /// FE内部モード(再生/ライブ)
        /// </returns>
        public virtual InternalMode GetMode()
        {
            // Same value as the internalMode field, read through the property.
            return this.mode;
        }

        /// <summary>
        /// VPUのバージョンを返す
        /// </summary>
        public virtual VpuType GetVpuVersion()
        {
            return this.vpuVersion;
        }

        /// <summary>
        /// FE内部のライブインタフェース取得
        /// </summary>
        /// <returns>ライブI/F</returns>
        public virtual ILiveOperation GetLiveOperationInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// FE内部の再生、編集インタフェース取得
        /// </summary>
        /// <returns>再生、編集I/F</returns>
        public virtual IFileOperation GetFileOperationInterface()
        {
            // The class implements IFileOperation, so the cast always succeeds and this returns
            // the instance itself.
            return this as IFileOperation;
        }

        /// <summary>
        /// FE内部のDVD Burnインタフェース取得
        /// </summary>
        /// <returns>再生、編集I/F</returns>
        public virtual IDVDBurn GetDvdOperationInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// コンフィグインタフェース取得
        /// </summary>
        /// <returns>電子デバイスインタフェース（コンフィグ）</returns>
        public virtual IConfig GetConfigInterface()
        {
            throw new NotSupportedException();
        }

        public virtual IBECommunication GetBECommunicationInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 復旧I/Fへのインスタンス取得
        /// </summary>
        /// <returns>復旧I/F</returns>
        public virtual IRestore GetRestoreInterface()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// SetBrightness
        /// 再生中、ライブ中、どちらの場合も対応
        /// </summary>
        /// <param name="brightness"></param>
        public virtual ResultCode SetBrightness(int brightness)
        {
            // Accepts 0..100 inclusive; anything else is logged and rejected before the player is
            // touched.
            if (brightness < 0 || brightness > 100)
            {
                ICVApplication.AppLogger.Error("{0} brightness={1}", ResultCode.InvalidArgument, brightness);
                return ResultCode.InvalidArgument;
            }

            // Maps 0..100 onto -1.0..1.0 around 50: 0 gives -1.0, 50 gives 0.0, 75 gives 0.5 and
            // 100 gives 1.0. Integer subtraction happens first, then float division.
            float level = (brightness - 50) / 50.0f;

            // The level is sent with one decimal, so 33 gives (33-50)/50 = -0.34, formatted as
            // "-0.3". A false return from SetParam becomes FailedSetBrightness.
            if (!inCarVideoX.SetParam(activeActXKey(), "Brightness", level.ToString("0.0")))
            {
                ICVApplication.AppLogger.Error("Failed SetParam");
                return ResultCode.FailedSetBrightness;
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// 自動電源OFFタイムアウト時間設定
        /// (事実上、オーソライゼーションだけできるならばこの設定は我々の責任外。)
        /// </summary>
        /// <param name="timeout"></param>
        public virtual bool SetAutoPowerOffTimeout(int timeout)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// イベントファイル情報取得。(内部用)
        /// </summary>
        /// <param name="avFile">avファイルパス</param>
        /// <returns>EventFileInfo</returns>
        protected abstract EventFileInfo _getEventFileInfo(string avFile);

        /// <summary>
        /// 記録中のアップロード設定を取得する
        /// </summary>
        /// <returns>true:アップロード実施する false:アップロードを実施しない</returns>
        public virtual SwitchValueDefaultOff GetUploadDuringRec()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 受信したタイムスタンプ情報を保持する
        /// </summary>
        public virtual void SetTimeInfo(TimeInfo timeinfo)
        {
            timeInfo = timeinfo;
        }

        /// <summary>
        /// スクロールカーソルの設定キー
        /// </summary>
        private const string SCROLL_ARCHIVE_KEY = "SCL_ARCHIVE";

        /// <summary>
        /// 自装置ロック確認用ActiveX独立Thread
        /// </summary>
        public virtual void VpuNet_Notify_Main(string actXKey, string[] message)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 切断OCX通知コールバック（VpuNetOCX.OnDisconnect.Add時に使用する）
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="isDialogShow">DialogShowFlagの逆（切断メッセージ非表示にしたい場合にfalseがセットされる）</param>
        public virtual void VpuNet_Disconnect(string actXKey, bool isDialogShow)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 切断OCX通知コールバック（VpuNetOCX.OnDisconnectEx.Add時に使用する）
        /// </summary>
        /// <param name="actXKey"></param>
        public virtual void VpuNet_DisconnectEx(string actXKey)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// インカーブイベントMeta情報受信ハンドラ
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="strElements"></param>
        public void InCarVideoX_OnMetaData(string actXKey, string strElements)
        {
            // Metadata is processed only in archive mode; live metadata returns at once without
            // parsing.
            if (GetMode() != InternalMode.ARCHIVE_MODE)
            {
                // 録画再生モード以外の場合、GPS等についてAlive_pktを発行する必要性はないため、
                // Alive_pktをスキップする。
                return;
            }

            // Splits on '\n' and trims each line so tags can be matched by exact string compare;
            // this relies on each tag sitting on its own line.
            string[] items = strElements.Split('\n');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = items[i].Trim();
            }

            // One list is reused for the GPS and radar sections, cleared before each, and
            // converted to an array for each notification.
            ArrayList data = new ArrayList();

            // Start and end indexes default to 0, so a tag found on the very first line is treated
            // the same as an absent one. If a tag repeats, the last occurrence wins.
            int gpsStart = 0;
            int gpsEnd = 0;
            int radarStart = 0;
            int radarEnd = 0;
            int isatStart = 0;
            string value;


            // Meta転送
            for (int i = 0; i < items.Length; i++)
            {
                // Exact match on the trimmed line, so an opening tag carrying attributes is not
                // recognised here.
                if (items[i] == "<GPS>")
                {
                    gpsStart = i;
                }
                else if (items[i] == "</GPS>")
                {
                    gpsEnd = i;
                }
                else if (items[i] == "<Radar>")
                {
                    radarStart = i;
                }
                else if (items[i] == "</Radar>")
                {
                    radarEnd = i;
                }
                else if (items[i].StartsWith("<G-STAT>"))
                {
                    isatStart = i;
                }
            }

            // The XML DOM is built only for Ver25 and later or a BWC USB caller. LoadXml throws
            // XmlException on malformed text, which leaves the handler before any notification.
            XmlDocument document = null;
            if (vpuVersion >= VpuType.Ver25 || FECtrlCommonData.isCallerBWCUSB())
            {
                document = new XmlDocument();
                document.LoadXml(strElements);
            }

            // The GPS section is parsed only when both its opening and closing lines were found.
            if (gpsStart != 0 && gpsEnd != 0)
            {
                data.Clear();
                // Scans from the opening line up to, but not including, the closing line.
                for (int i = gpsStart; i < gpsEnd; i++)
                {
                    // Both tags must be on the same line; Replace with null deletes each tag,
                    // leaving the value between them.
                    if (items[i].IndexOf("<Latitude>") != -1 && items[i].LastIndexOf("</Latitude>") != -1)
                    {
                        value = items[i].Replace("<Latitude>", null);
                        value = value.Replace("</Latitude>", null);
                        data.Add(value);
                    }
                    if (items[i].IndexOf("<Longitude>") != -1 && items[i].LastIndexOf("</Longitude>") != -1)
                    {
                        value = items[i].Replace("<Longitude>", null);
                        value = value.Replace("</Longitude>", null);
                        data.Add(value);
                    }
                    // A GPS Own value has its leading zeros stripped before it is sent.
                    if (items[i].IndexOf("<Own>") != -1 && items[i].LastIndexOf("</Own>") != -1)
                    {
                        value = items[i].Replace("<Own>", null);
                        value = value.Replace("</Own>", null);
                        // 0取り処理
                        int digit = 0;
                        // Stops one short of the end so at least one character survives. "0045"
                        // gives digit 2 and "45"; "000" gives "0"; an empty value skips the loop.
                        for (int j = 0; j < value.Length - 1; j++)
                        {
                            if (value[j] != '0')
                            {
                                break;
                            }
                            else
                            {
                                digit++;
                            }
                        }
                        if (digit > 0)
                        {
                            value = value.Remove(0, digit);
                        }
                        data.Add(value);
                    }
                }
                // Values are sent in line order, for example [latitude, longitude, own]; nothing
                // is sent if no tagged line matched.
                if (data.Count != 0)
                {
                    GUINotify(NotifyCode.UpdateGPSInfo, data.ToArray());
                }
            }

            if (radarStart != 0 && radarEnd != 0)
            {
                data.Clear();
                // Older devices, other than BWC USB callers, give radar Own and Target values as
                // line-tagged text in the order they appear.
                if (vpuVersion < VpuType.Ver25 && !FECtrlCommonData.isCallerBWCUSB())
                {
                    for (int i = radarStart; i < radarEnd; i++)
                    {
                        if (items[i].IndexOf("<Own>") != -1 && items[i].LastIndexOf("</Own>") != -1)
                        {
                            value = items[i].Replace("<Own>", null);
                            value = value.Replace("</Own>", null);
                            data.Add(value);
                        }
                        if (items[i].IndexOf("<Target>") != -1 && items[i].LastIndexOf("</Target>") != -1)
                        {
                            value = items[i].Replace("<Target>", null);
                            value = value.Replace("</Target>", null);
                            data.Add(value);
                        }
                    }
                }
                else
                {
                    // Reached only under the same condition that built the document, so document
                    // is set here; an empty Radar element sends nothing.
                    XmlNode radar = document.SelectSingleNode("//Radar");
                    if (radar != null && !string.IsNullOrEmpty(radar.InnerText))
                    {
                        // メタ情報エリアで指定したトリガ情報を利用する
                        string bmf = eventData.BookmarkFilePath[(int)EnumSlotPosition.slot1];
                        if (FECtrlCommonData.isCallerFE() && !FECtrlCommonData.isCallerBWCUSB())
                        {
                            bmf = bmf.Substring(bmf.IndexOf("slot"));
                        }
                        // The cached meta info supplies the speed ids that identify which Speed
                        // element is own speed and which is target speed.
                        MetaInfo info = metaInfoCache.Find(bmf);

                        // The leading // searches from the document root, so Speed elements
                        // anywhere in the metadata are considered.
                        var speeds = radar.SelectNodes("//Speed");
                        if (speeds != null)
                        {
                            string ownSpeed = null;
                            string tgSpeed = null;
                            for (int i = 0; i < speeds.Count; i++)
                            {
                                XmlNode item = speeds.Item(i);
                                // Own is checked first, so if both trigger ids are the same only
                                // ownSpeed is set. A later Speed with a matching id overwrites an
                                // earlier one.
                                string kind = item.Attributes.GetNamedItem("id").Value;
                                string speed = item.FirstChild.Value;

                                if (kind == info.SpeedTriggerOwn)
                                {
                                    ownSpeed = speed;
                                }
                                else if (kind == info.SpeedTriggerTarget)
                                {
                                    tgSpeed = speed;
                                }
                            }
                            // Both slots are always added, possibly null, so the GUI always gets a
                            // two-element [own, target] array once Speed nodes were selected.
                            data.Add(ownSpeed);
                            data.Add(tgSpeed);
                        }
                    }
                }
                if (data.Count != 0)
                {
                    GUINotify(NotifyCode.UpdateRadarGunInfo, data.ToArray());
                }
            }

            // The G-STAT payload becomes one bool per character: '0' is false and any other
            // character is true, so "0101" gives [false, true, false, true].
            if (isatStart != 0)
            {
                data.Clear();
                value = items[isatStart].Replace("<G-STAT>", null);
                value = value.Replace("</G-STAT>", null);
                var temp = new bool[value.Length];
                for (int i = 0; i < value.Length; i++)
                {
                    temp[i] = value[i] == '0' ? false : true;
                }
                // A bool[] is not an object[], so params wraps it, and the GUI receives a single
                // parameter holding the whole array.
                GUINotify(NotifyCode.UpdateGPIOInfo, temp);
            }

            if (vpuVersion >= VpuType.Ver25 || FECtrlCommonData.isCallerBWCUSB())
            {
                if (document != null)
                {
                    // Each CAM-STAT node is expected to carry one of c1..c5. The first one
                    // present, in that order, sets the camera id and status, and the rest on the
                    // same node are ignored.
                    XmlNodeList cameraStatusNodes = document.SelectNodes("//CAM-STAT");
                    if (cameraStatusNodes != null)
                    {
                        for (int i = 0; i < cameraStatusNodes.Count; i++)
                        {
                            XmlNode item = cameraStatusNodes.Item(i);
                            XmlNode c1 = item.Attributes.GetNamedItem("c1");
                            XmlNode c2 = item.Attributes.GetNamedItem("c2");
                            XmlNode c3 = item.Attributes.GetNamedItem("c3");
                            XmlNode c4 = item.Attributes.GetNamedItem("c4");
                            XmlNode c5 = item.Attributes.GetNamedItem("c5");
                            int camid = 0;
                            string status = null;
                            if (c1 != null)
                            {
                                camid = 1;
                                status = c1.Value;
                            }
                            else if (c2 != null)
                            {
                                camid = 2;
                                status = c2.Value;
                            }
                            else if (c3 != null)
                            {
                                camid = 3;
                                status = c3.Value;
                            }
                            else if (c4 != null)
                            {
                                camid = 4;
                                status = c4.Value;
                            }
                            else if (c5 != null)
                            {
                                camid = 5;
                                status = c5.Value;
                            }

                            if (camid > 0 && !string.IsNullOrEmpty(status))
                            {
                                ConnectingStatus arc = ConnectingStatus.OFF;
                                // Status "1" or "3" marks the camera connected; audio is marked on
                                // only for "1". So "3" gives camera ON and audio OFF, and "2"
                                // gives both OFF.
                                if ("1" == status || "3" == status)
                                {
                                    // 異常の場合もON
                                    arc = ConnectingStatus.ON;
                                }
                                GUINotify(NotifyCode.UpdateArchiveCameraStatus, camid, arc);

                                arc = ConnectingStatus.OFF;
                                if ("1" == status)
                                {
                                    arc = ConnectingStatus.ON;
                                }
                                GUINotify(NotifyCode.UpdateArchiveCamAudioStatus, camid, arc);
                            }
                        }
                    }
                }
            }

            if (vpuVersion >= VpuType.Ver25 || FECtrlCommonData.isCallerBWCUSB())
            {
                if (document != null)
                {
                    // An absolute path, so this matches only when the root element is Index; the
                    // bwc attribute value is passed to the GUI as a raw string.
                    XmlNode amutenode = document.SelectSingleNode("/Index/A-Mute");
                    if (amutenode != null)
                    {
                        XmlAttribute attr = amutenode.Attributes["bwc"];
                        if (attr != null)
                        {
                            string val = attr.Value;
                            GUINotify(NotifyCode.BWC_AMuteChanged, val);
                        }
                    }

                    // The id attribute of Index/CameraIn is passed to the GUI unchanged.
                    XmlNode cameraintNode = document.SelectSingleNode("/Index/CameraIn");
                    if (cameraintNode != null)
                    {
                        XmlAttribute attr = cameraintNode.Attributes["id"];
                        if (attr != null)
                        {
                            string val = attr.Value;
                            GUINotify(NotifyCode.BWC_CameraInChanged, val);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 再生時Frameレシーブイベントハンドラ
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="timestamp"></param>
        public void InCarVideoX_OnFrameReceived(string actXKey, string timestamp)
        {
            // Frames only update playback time in archive mode. DateTime.Parse follows the current
            // culture and throws FormatException on text it cannot read; the raw string goes to
            // the GUI.
            if (GetMode() == InternalMode.ARCHIVE_MODE)
            {
                playingTime = DateTime.Parse(timestamp);
                GUINotify(NotifyCode.UpdatePlayingTime, timestamp, true);
            }
        }

        /// <summary>
        /// Locked on itself: writers and readers must take the lock on this same queue object.
        /// </summary>
        protected Queue<int> upEventQueue = new Queue<int>();

        /// <summary>
        /// CHリスト作成後の時系列処理用。
        /// OnFrameReceivedイベントはマルチスレッドで発生する場合があるため、キューを使用する。
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="id"></param>
        public void InCarVideoX_OnUpEvent(string actXKey, int id)
        {
            // This only enqueues the id; any code that dequeues must hold the same lock on
            // upEventQueue.
            lock (upEventQueue)
            {
                upEventQueue.Enqueue(id);
            }
        }

        /// <summary>
        /// 再生タイムスタンプ受信時
        /// OnUTCChange/InstanceIdだけが合意事項
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="timestamp"></param>
        public void InCarVideoX_OnUTCChanged(string actXKey, string timestamp)
        {
            // Ver30 and later or BWC USB only. Unlike OnFrameReceived, there is no mode check and
            // playingTime is not updated.
            if (vpuVersion >= VpuType.Ver30 || FECtrlCommonData.isCallerBWCUSB())
            {
                GUINotify(NotifyCode.UpdatePlayingTime, timestamp, true);
            }
        }

        /// <summary>
        /// フラグ変化時
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="flags"></param>
        public void InCarVideoX_OnFlagsChanged(string actXKey, uint flags)
        {
            // The uint flags are cast to int, which is unchecked by default, so values above
            // int.MaxValue become negative. A null preset sends nothing.
            var preset = GetPresetOfPlayingVideo((int)flags);
            if (preset != null)
            {
                GUINotify(NotifyCode.ChangePresetOnPlaying, preset);
            }
        }

        /// <summary>
        /// 再生ファイル読み込み進度変化時
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="id"></param>
        /// <param name="totalFileNum"></param>
        /// <param name="readedFileNum"></param>
        /// <param name="strFileName"></param>
        public void InCarVideoX_OnReadFileEvent(string actXKey, int id, long totalFileNum, long readedFileNum, string strFileName)
        {
            // Progress is reported only for Ver25 and later or BWC USB.
            if (vpuVersion >= VpuType.Ver25 || FECtrlCommonData.isCallerBWCUSB())
            {
                int instanceId = id;
                long totalCount = totalFileNum;
                long readedCount = readedFileNum;
                // The MP4 player key selects its own notification code. Both codes send readed
                // before total, the reverse of the parameter order.
                if (AVVDef.MP4PlayActXKey.Equals(actXKey))
                {
                    GUINotify(NotifyCode.UpdateReadFileCountMP4, instanceId, readedCount, totalCount);
                }
                else
                {
                    GUINotify(NotifyCode.UpdateReadFileCount, instanceId, readedCount, totalCount);
                }
            }
        }

        /// <summary>
        /// ActiveXからハンドリングしたエラーを通知する
        /// </summary>
        public void InCarVideoX_OnErrorMessage(string actXKey, int error_code, string message)
        {
            // ライブの場合何もしない：アプリで独自にハンドリングするため
        }

        /// <summary>
        /// 再生MP4ファイルのタイムスタンプ受信
        /// </summary>
        /// <param name="actXKey"></param>
        /// <param name="timestamp"></param>
        public void InCarVideoX_OnTimeChangedMP4(string actXKey, string timestamp)
        {
            // Passed straight to the GUI with no mode or version check.
            GUINotify(NotifyCode.UpdatePlayingTimeMP4, timestamp);
        }

        protected void _mainView_Resize(bool avvCall, int width, int height)
        {
            // The new size is stored before any early return, so later resize calls see it even on
            // older devices.
            mainView.Width = width;
            mainView.Height = height;

            // Older devices, other than BWC USB callers, get no per-module rectangle and no redraw
            // from this method.
            if (vpuVersion < VpuType.Ver25 && !FECtrlCommonData.isCallerBWCUSB())
            {
                return;
            }

            // When the startup file is a snapshot, BWCSnapshotResize redraws it and this returns
            // without the RedrawWindow call at the end.
            if ((FECtrlCommonData.startupPlayFiles != null)
                && AVVUtil.IsSnapshot(FECtrlCommonData.startupPlayFiles.StreamFile))
            {
                BWCSnapshotResize(true);
                return;
            }
            else
            {
                // The lock guards both lists. Archive mode uses the archive list and any other
                // mode uses the current list; the first camera module gets the main view size,
                // with -1, -1 for the last two arguments.
                lock (channelListLock)
                {
                    if (GetMode() == InternalMode.ARCHIVE_MODE)
                    {
                        foreach (ChannelWindowRelation relation in archiveChannelList)
                        {
                            if (relation.IsCamera)
                            {
                                inCarVideoX.SetVideoRect(activeActXKey(), relation.InstanceId, mainView.Width, mainView.Height, -1, -1);
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (ChannelWindowRelation relation in currentChannelList)
                        {
                            if (relation.IsCamera)
                            {
                                inCarVideoX.SetVideoRect(activeActXKey(), relation.InstanceId, mainView.Width, mainView.Height, -1, -1);
                                break;
                            }
                        }
                    }
                }
            }
            // Redraw with -1 after the rectangle change.
            inCarVideoX.RedrawWindow(activeActXKey(), -1);
        }

        protected void _subView_Resize(bool avvCall, int width, int height)
        {
            // Stored before the version branch, as in _mainView_Resize.
            subView.Width = width;
            subView.Height = height;

            // On older devices, other than BWC USB callers, both known window descriptors get a
            // zero rectangle and the window is redrawn with 0 rather than -1.
            if (vpuVersion < VpuType.Ver25 && !FECtrlCommonData.isCallerBWCUSB())
            {
                if (mainViewWindowDescriptor != -1)
                {
                    inCarVideoX.SetVideoRect(activeActXKey(), mainViewWindowDescriptor, 0, 0, 0, 0);
                }
                if (subViewWindowDescriptor != -1)
                {
                    inCarVideoX.SetVideoRect(activeActXKey(), subViewWindowDescriptor, 0, 0, 0, 0);
                }
                inCarVideoX.RedrawWindow(activeActXKey(), 0);
            }
            else
            {
                if ((FECtrlCommonData.startupPlayFiles != null)
                    && AVVUtil.IsSnapshot(FECtrlCommonData.startupPlayFiles.StreamFile))
                {
                    // For a snapshot startup file, the sub view has nothing to resize;
                    // BWCSnapshotResize(false) only logs.
                    BWCSnapshotResize(false);
                    return;
                }
                else
                {
                    // The first camera found belongs to the main view and is skipped; the second
                    // gets the sub view size. With [audio, camA, camB], camB is resized. With a
                    // single camera nothing is resized, but the redraw still runs.
                    bool first = false;
                    lock (channelListLock)
                    {
                        if (GetMode() == InternalMode.ARCHIVE_MODE)
                        {
                            foreach (ChannelWindowRelation relation in archiveChannelList)
                            {
                                if (relation.IsCamera)
                                {
                                    // 最初のカメラはMainView
                                    if (!first)
                                    {
                                        first = true;
                                        continue;
                                    }
                                    inCarVideoX.SetVideoRect(activeActXKey(), relation.InstanceId, subView.Width, subView.Height, -1, -1);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (ChannelWindowRelation relation in currentChannelList)
                            {
                                if (relation.IsCamera)
                                {
                                    // 最初のカメラはMainView
                                    if (!first)
                                    {
                                        first = true;
                                        continue;
                                    }
                                    inCarVideoX.SetVideoRect(activeActXKey(), relation.InstanceId, subView.Width, subView.Height, -1, -1);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Redraw with -1 on the newer path, whether or not a second camera was found.
                inCarVideoX.RedrawWindow(activeActXKey(), -1);
            }
        }

        private void BWCSnapshotResize(bool isMain)
        {
            // Only the main view shows a snapshot; the sub view request just logs.
            if (!isMain)
            {
                ICVApplication.AppLogger.Debug("isMain={0}", isMain);
                return;
            }
            var mainViewInfo = mainView;

            ICVApplication.AppLogger.Debug("Handle={0}, w={1}, h={2}", mainViewInfo.Handle, mainViewInfo.Width, mainViewInfo.Height);
            // Uses archiveChannelList whatever the current mode, and acts on the first camera
            // module only.
            foreach (ChannelWindowRelation relation in archiveChannelList)
            {
                if (relation.IsCamera)
                {
                    // Clears the old image, fits the module to the main view at offset 0,0, then
                    // renders the startup snapshot file with UTF-8 as the encoding name.
                    inCarVideoX.ClearImage(activeActXKey(), relation.InstanceId);

                    inCarVideoX.SetVideoRect(activeActXKey(), relation.InstanceId, mainViewInfo.Width, mainViewInfo.Height, 0, 0);
                    inCarVideoX.BWCSnapshot(activeActXKey(), relation.InstanceId, FECtrlCommonData.startupPlayFiles.StreamFile, "UTF-8");
                    break;
                }
            }
        }

        /// <summary>
        /// 拡張コマンド
        /// </summary>
        /// <param name="id">コマンドID</param>
        /// <param name="param">パラメータ</param>
        /// <returns>実行結果</returns>
        public virtual object ExtendCommand(int id, object param)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画状態を取得する[RecorderStatus]
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <param name="recorderStatus">録画状態</param>
        /// <returns>取得結果</returns>
        public virtual ResultCode GetRecorderStatus(out RecorderStatus recorderStatus)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// VpuNet Common Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void VpuNet_NotifyChangeStatus(object sender, NotifyEventArgs e)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 電源OFF判定　電源OFFかどうか
        /// </summary>
        /// <returns></returns>
        public virtual bool IsOpenFrontLid()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lorvolin.PRIVATRA.ICV.SDK.FEから通知される利用者操作の確定情報を処理する。
        /// </summary>
        public virtual ResultCode SendCloseUIConfirm(object[] param)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// vpu-URフラグ状態
        /// 実装クラスに特化するべきメソッド
        /// </summary>
        /// <returns>バージョンアップフラグ</returns>
        public virtual bool GetVpuUR()
        {
            throw new NotSupportedException();
        }

        public virtual void SetVpuUR(bool isVpuUR)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// VPUの自動アップロードモードを取得する
        /// </summary>
        /// <returns></returns>
        public virtual UploadType GetAutoUploadMode()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// VPUの自動アップロードモードを設定する
        /// </summary>
        /// <returns>isAutoUploadMode  true:UPイベント毎アップロード実施  false:全ファイルを対象にアップロード実施</returns>
        public virtual void SetAutoUploadMode(UploadType isAutoUploadMode)
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuServerAddr()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        ///  サーバ情報変更受信処理をMWで行うのか／FEで行うのかのフラグ設定用
        ///  true：設定する　false：設定しない
        /// </summary>
        /// <param name="isRecvConfigAdmin">true：設定する　false：設定しない</param>
        public virtual void SetRecvConfigAdmin(bool isRecvConfigAdmin)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// サーバ情報変更受信処理をMWで行うのか／FEで行うのかのフラグ取得用
        ///  true：設定する　false：設定しない
        /// </summary>
        public virtual bool GetRecvConfigAdmin()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuFiveFields()
        {
            throw new NotSupportedException();
        }
        public virtual bool IsVpuServerRang()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuBackgroundRec()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuVer20_60()
        {
            throw new NotSupportedException();
        }

        public virtual bool IsVpuVer30_12()
        {
            throw new NotSupportedException();
        }
        public virtual bool IsVpuVer30_20()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.30以上で、作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.30以上で作成されたファイル　False：3.0.30より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_30ForFE()
        {
            // Returns the cached flag for the connected device, not anything derived from the file
            // being played.
            return this.isvpuVer30_30;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.30以前で作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.30以上で作成されたファイル　False：3.0.30より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_30ForAVV()
        {
            // A BWC USB caller counts as new enough without reading any meta info.
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            // Reads meta info for playingFilePath. A failed read or an empty FirmwareVersion logs
            // the result code and returns false; otherwise the string overload decides.
            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_30(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.40以上で、作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.40以上で作成されたファイル　False：3.0.40より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_40ForFE()
        {
            // Cached device flag; see _isIsVpuVer30_30ForFE.
            return this.isvpuVer30_40;
        }

        /// <summary>
        /// 録画再生中のファイルがVPUver3.0.40以前で作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.40以上で作成されたファイル　False：3.0.40より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_40ForAVV()
        {
            // Same flow as _isIsVpuVer30_30ForAVV: BWC USB returns true, a missing firmware
            // version returns false, and otherwise the 3.0.40 string check decides.
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_40(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.50以上で、作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.50以上で作成されたファイル　False：3.0.50より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_50ForFE()
        {
            // Cached device flag, not re-read from the playing file.
            return this.isvpuVer30_50;
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.50以上で、作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.50以上で作成されたファイル　False：3.0.50より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_50ForAVV()
        {
            // Same flow as the 3.0.30 and 3.0.40 helpers, ending in the 3.0.50 string check on the
            // file's firmware version.
            if (FECtrlCommonData.isCallerBWCUSB())
            {
                return true;
            }

            MetaInfo info = new MetaInfo();
            ResultCode res = GetMetaInfo(playingFilePath, ref info);
            if (res != ResultCode.Success || string.IsNullOrEmpty(info.FirmwareVersion))
            {
                ICVApplication.AppLogger.Error(res.ToString());
                return false;
            }
            return IsVpuVer30_50(info.FirmwareVersion);
        }

        /// <summary>
        /// 録画再生時に、録画再生中のファイルがVPUver3.0.51以上で、作成されたファイルかどうかを返す
        /// </summary>
        /// <returns>True：3.0.51以上で作成されたファイル　False：3.0.51より前のバージョンで作成されたファイル</returns>
        protected bool _isIsVpuVer30_51ForFE()
        {
            // Cached device flag for 3.0.51; no meta file is read.
            return this.isvpuVer30_51;
        }
    }
}
